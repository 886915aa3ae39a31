/*
 * Emits AVR assembly text that makes a component act as a Modbus RTU master. MF1_128 reads coils
 * (function 1) over USART1, and MF2 reads discrete inputs (function 2) over USART0. Each method
 * builds the 8-byte request and its CRC in C#, then emits code that sends it, polls the reply into
 * SRAM from 0x0700 under millisecond timeouts, and checks the reply's CRC through Update_CRC. It
 * then shifts the received bits into the component's SRAM area at the bit offset taken from
 * Source_D. Every failure branches to a per-component _error label that clears line_energy, and
 * both paths end at the label nama_komponen.
 */
using JaldeNor;
using System;
using System.Windows.Controls;
namespace JaldeNor
{
	public partial class Arduino
	{
		/// <summary>
		/// Returns the block as one string that starts with a line break. ax must be an MF1;
		/// otherwise the as-cast yields null and the first member access throws. nama_komponen
		/// prefixes every label and is also the end label, so it must be unique per block and valid
		/// as an assembler label.
		/// </summary>
		public static string MF1_128(Ikomponen ax, string nama_komponen)
		{
			string val = code.CrLF;
			MF1 mF = ax as MF1;
			byte[] array = new byte[6];
			byte[] array2 = new byte[10];
			val += AVR_CODE.Cek_Signal(nama_komponen);
			// Konstanta_E values 0..5 load UBRR1L with 103, 68, 51, 25, 16 or 8. These are the
			// same numbers MF2 uses for Project.Baudrate 9600, 14400, 19200, 38400, 57600 and
			// 115200. Any other E emits nothing, so UBRR1L keeps its previous value. Only the low
			// byte of the baud register is written.
			if (mF.Konstanta_E == 0)
			{
				val = val + code.CrLF + "ldi ac1, 0x67";
				val = val + code.CrLF + "sts UBRR1L, ac1";
			}
			else if (mF.Konstanta_E == 1)
			{
				val = val + code.CrLF + "ldi ac1, 0x44";
				val = val + code.CrLF + "sts UBRR1L, ac1";
			}
			else if (mF.Konstanta_E == 2)
			{
				val = val + code.CrLF + "ldi ac1, 0x33";
				val = val + code.CrLF + "sts UBRR1L, ac1";
			}
			else if (mF.Konstanta_E == 3)
			{
				val = val + code.CrLF + "ldi ac1, 0x19";
				val = val + code.CrLF + "sts UBRR1L, ac1";
			}
			else if (mF.Konstanta_E == 4)
			{
				val = val + code.CrLF + "ldi ac1, 0x10";
				val = val + code.CrLF + "sts UBRR1L, ac1";
			}
			else if (mF.Konstanta_E == 5)
			{
				val = val + code.CrLF + "ldi ac1, 0x08";
				val = val + code.CrLF + "sts UBRR1L, ac1";
			}
			// Bits are rounded up to whole bytes: C = 10 gives 10 / 8 = 1, plus 1 for the
			// remainder, so panjang_byte = 2.
			int panjang_bit = mF.Konstanta_C;
			int panjang_byte = panjang_bit / 8;
			if (panjang_bit % 8 != 0)
			{
				panjang_byte++;
			}
			// The expected reply length is address, function, byte count, panjang_byte data bytes
			// and 2 CRC bytes. With panjang_byte = 2 that is 7.
			byte Jumlah_byte_expected = (byte)(panjang_byte + 5);
			// array holds the six request bytes (slave address, function code, start B and count
			// C, each high byte first) only so SIM.ComputeCrc can run over them. array2 repeats
			// those bytes and appends the CRC low byte and then the high byte, which is the order
			// Modbus RTU sends them.
			array[0] = (byte)mF.Konstanta_A;
			array[1] = 1;
			array[2] = (byte)(mF.Konstanta_B >> 8);
			array[3] = (byte)(mF.Konstanta_B & 0xFF);
			array[4] = (byte)(mF.Konstanta_C >> 8);
			array[5] = (byte)(mF.Konstanta_C & 0xFF);
			ushort crc = SIM.ComputeCrc(array);
			array2[0] = (byte)mF.Konstanta_A;
			array2[1] = 1;
			array2[2] = (byte)(mF.Konstanta_B >> 8);
			array2[3] = (byte)(mF.Konstanta_B & 0xFF);
			array2[4] = (byte)(mF.Konstanta_C >> 8);
			array2[5] = (byte)(mF.Konstanta_C & 0xFF);
			array2[6] = (byte)(crc & 0xFF);
			array2[7] = (byte)((uint)crc >> 8);
			// Each request byte becomes a decimal ldi constant stored in data_module1..8. The send
			// loop below transmits the eight bytes it finds at SRAM 0x0700 upward.
			val = val + code.CrLF + "ldi ax1, " + array2[0].ToString();
			val = val + code.CrLF + "sts data_module1, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[1].ToString();
			val = val + code.CrLF + "sts data_module2, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[2].ToString();
			val = val + code.CrLF + "sts data_module3, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[3].ToString();
			val = val + code.CrLF + "sts data_module4, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[4].ToString();
			val = val + code.CrLF + "sts data_module5, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[5].ToString();
			val = val + code.CrLF + "sts data_module6, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[6].ToString();
			val = val + code.CrLF + "sts data_module7, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[7].ToString();
			val = val + code.CrLF + "sts data_module8, ax1";
			// PD4 goes high before transmitting and stays high until after the delay below.
			val = val + code.CrLF + "sbi portd,4";
			val = val + code.CrLF + "ldi YH, 7";
			val = val + code.CrLF + "ldi YL, 0";
			val = val + code.CrLF + "ldi ax2, 8";
			val = val + code.CrLF + nama_komponen + "Kirim_Modbus_Request:";
			// Each byte waits for UDRE1 before being written to UDR1, while ax2 counts down from
			// 8.
			val = val + code.CrLF + "ld ax1, Y+";
			val = val + code.CrLF + nama_komponen + "Modbus_send_char:";
			val = val + code.CrLF + "lds ac3, UCSR1A";
			val = val + code.CrLF + "sbrs ac3, UDRE1";
			val = val + code.CrLF + "rjmp " + nama_komponen + "Modbus_send_char";
			val = val + code.CrLF + "sts UDR1, ax1";
			val = val + code.CrLF + "dec ax2";
			val = val + code.CrLF + "tst ax2";
			val = val + code.CrLF + "brne " + nama_komponen + "Kirim_Modbus_Request";
			val = val + code.CrLF + nama_komponen + "Modbus_send_ready:";
			// This waits only for the transmit buffer to empty, so the last byte can still be
			// shifting out when the delay starts.
			val = val + code.CrLF + "lds ac3, UCSR1A";
			val = val + code.CrLF + "sbrs ac3, UDRE1";
			val = val + code.CrLF + "rjmp " + nama_komponen + "Modbus_send_ready";
			// The delay before PD4 drops runs ax1 outer passes, from 14 at the slowest rate down
			// to 2 at the fastest. The first inner pass runs 255 times and later passes run 256,
			// because ax2 wraps from 0. The ';' after 255 starts an assembler comment and has no
			// effect.
			if (mF.Konstanta_E == 0)
			{
				val = val + code.CrLF + "ldi ax1, 14";
				val = val + code.CrLF + "ldi ax2, 255;";
			}
			else if (mF.Konstanta_E == 1)
			{
				val = val + code.CrLF + "ldi ax1, 10";
				val = val + code.CrLF + "ldi ax2, 255;";
			}
			else if (mF.Konstanta_E == 2)
			{
				val = val + code.CrLF + "ldi ax1, 7";
				val = val + code.CrLF + "ldi ax2, 255;";
			}
			else if (mF.Konstanta_E == 3)
			{
				val = val + code.CrLF + "ldi ax1, 4";
				val = val + code.CrLF + "ldi ax2, 255;";
			}
			else if (mF.Konstanta_E == 4)
			{
				val = val + code.CrLF + "ldi ax1, 3";
				val = val + code.CrLF + "ldi ax2, 255;";
			}
			else if (mF.Konstanta_E == 5)
			{
				val = val + code.CrLF + "ldi ax1, 2";
				val = val + code.CrLF + "ldi ax2, 255;";
			}
			// wdr leaves the flags alone, so brne still tests the result of dec. The watchdog is
			// reset throughout the wait.
			val = val + code.CrLF + nama_komponen + "_y: dec ax2";
			val = val + code.CrLF + "wdr";
			val = val + code.CrLF + " brne " + nama_komponen + "_y";
			val = val + code.CrLF + "wdr";
			val = val + code.CrLF + " dec ax1";
			val = val + code.CrLF + " brne " + nama_komponen + "_y";
			val = val + code.CrLF + "cbi portd,4";
			// The reply overwrites the request buffer from 0x0700. ax2 counts the bytes still to
			// receive and ac4 holds the CRC length, both set for a normal reply. ac1 takes the
			// current_1ms tick as the start time.
			val = val + code.CrLF + "ldi YH, 7";
			val = val + code.CrLF + "ldi YL, 0";
			val = val + code.CrLF + "ldi ax2, " + Jumlah_byte_expected.ToString();
			val = val + code.CrLF + "ldi ac4, " + (Jumlah_byte_expected - 2).ToString();
			val = val + code.CrLF + "lds ac1, current_1ms";
			// The elapsed time is computed as ac2 = now - start in 8-bit arithmetic, so counter
			// wrap does no harm: start 240 and now 10 gives 26. At 250 or more the code jumps to
			// _error. The first two bytes each get 250 ms, counted from when waiting for that byte
			// began.
			val = val + code.CrLF + nama_komponen + "terima_char_respon_awal:";
			val = val + code.CrLF + "wdr";
			val = val + code.CrLF + "lds ac2, current_1ms";
			val = val + code.CrLF + "sub ac2,ac1";
			val = val + code.CrLF + "cpi ac2,250";
			val = val + code.CrLF + "brlo " + nama_komponen + "_lanjut_awal";
			val = val + code.CrLF + "rjmp " + nama_komponen + "_error";
			val = val + code.CrLF + nama_komponen + "_lanjut_awal:";
			val = val + code.CrLF + "lds ac3, UCSR1A";
			val = val + code.CrLF + "sbrs ac3, RXC1";
			val = val + code.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal";
			val = val + code.CrLF + "lds ax1, UDR1";
			val = val + code.CrLF + "st Y+, ax1";
			val = val + code.CrLF + "dec ax2";
			val = val + code.CrLF + "lds ac1, current_1ms";
			val = val + code.CrLF + nama_komponen + "terima_char_respon_awal2:";
			val = val + code.CrLF + "wdr";
			val = val + code.CrLF + "lds ac2, current_1ms";
			val = val + code.CrLF + "sub ac2,ac1";
			val = val + code.CrLF + "cpi ac2,250";
			val = val + code.CrLF + "brlo " + nama_komponen + "_lanjut_awal2";
			val = val + code.CrLF + "rjmp " + nama_komponen + "_error";
			val = val + code.CrLF + nama_komponen + "_lanjut_awal2:";
			val = val + code.CrLF + "lds ac3, UCSR1A";
			val = val + code.CrLF + "sbrs ac3, RXC1";
			val = val + code.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal2";
			val = val + code.CrLF + "lds ax1, UDR1";
			val = val + code.CrLF + "st Y+, ax1";
			// A function byte other than 1 means a short exception reply: address, function,
			// exception code and two CRC bytes. ax2 = 4 drops to 3 at the dec below, leaving the
			// code and CRC to read, and ac4 = 3 bytes feed the CRC. For function 1, ax2 carries on
			// from Jumlah_byte_expected minus the two bytes already read.
			val = val + code.CrLF + "cpi ax1, 1";
			val = val + code.CrLF + "breq " + nama_komponen + "_normal_awal2";
			val = val + code.CrLF + "ldi ax2,4";
			val = val + code.CrLF + "ldi ac4, 3";
			val = val + code.CrLF + nama_komponen + "_normal_awal2:";
			val = val + code.CrLF + "dec ax2";
			// Each remaining byte restarts the clock and must arrive within 20 ms. The loop ends
			// when ax2 reaches 0.
			val = val + code.CrLF + nama_komponen + "terima_byte_respon:";
			val = val + code.CrLF + "lds ac1, current_1ms";
			val = val + code.CrLF + nama_komponen + "terima_char_respon:";
			val = val + code.CrLF + "wdr";
			val = val + code.CrLF + "lds ac2, current_1ms";
			val = val + code.CrLF + "sub ac2,ac1";
			val = val + code.CrLF + "cpi ac2,20";
			val = val + code.CrLF + "brlo " + nama_komponen + "_lanjut";
			val = val + code.CrLF + "rjmp " + nama_komponen + "_error";
			val = val + code.CrLF + nama_komponen + "_lanjut:";
			val = val + code.CrLF + "lds ac3, UCSR1A";
			val = val + code.CrLF + "sbrs ac3, RXC1";
			val = val + code.CrLF + "rjmp " + nama_komponen + "terima_char_respon";
			val = val + code.CrLF + "lds ax1, UDR1";
			val = val + code.CrLF + "st Y+, ax1";
			val = val + code.CrLF + "dec ax2";
			val = val + code.CrLF + "tst ax2";
			val = val + code.CrLF + "brne " + nama_komponen + "terima_byte_respon";
			// Update_CRC runs over ac4 bytes from 0x0700. Y then points to 0x0700 +
			// CRC_Jumlah_Data, the first received CRC byte, which is compared with CRC_Hasil_Hi;
			// the next byte is compared with CRC_Hasil_Lo. Any mismatch jumps to _error.
			val = val + code.CrLF + "sts CRC_Jumlah_Data, ac4";
			val = val + code.CrLF + "ldi ax1, 7";
			val = val + code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
			val = val + code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
			val = val + code.CrLF + "call Update_CRC";
			val = val + code.CrLF + "lds ax1, CRC_Hasil_Hi";
			val = val + code.CrLF + "ldi YH, 7";
			val = val + code.CrLF + "lds YL, CRC_Jumlah_Data";
			val = val + code.CrLF + "ld ax2, Y+";
			val = val + code.CrLF + "cp ax1, ax2";
			val = val + code.CrLF + "breq " + nama_komponen + "_lanjut2";
			val = val + code.CrLF + "rjmp " + nama_komponen + "_error";
			val = val + code.CrLF + nama_komponen + "_lanjut2:";
			val = val + code.CrLF + "lds ax1, CRC_Hasil_Lo";
			val = val + code.CrLF + "ld ax2, Y+";
			val = val + code.CrLF + "cp ax1, ax2";
			val = val + code.CrLF + "breq " + nama_komponen + "_lanjut3";
			val = val + code.CrLF + "rjmp " + nama_komponen + "_error";
			val = val + code.CrLF + nama_komponen + "_lanjut3:";
			// 1793 is 0x0701, the received function byte, and 0x81 is function 1 with its
			// exception bit set. 1794 (0x0702) holds the exception code.
			val = val + code.CrLF + "lds ax1, 1793";
			val = val + code.CrLF + "cpi ax1, 0x81";
			val = val + code.CrLF + "brne " + nama_komponen + "_lanjut_no_E";
			// When F is not a constant, zero is written at F's address and the exception code at
			// the next byte. An exception reply still ends on the _error path.
			if (!mF.Is_Source_F_Konstant)
			{
				val = val + code.CrLF + "lds ax1, 1794";
				val = val + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mF.Alamat_pada_SRAM_F, AVR_Reg.reg_zero);
				val = val + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mF.Alamat_pada_SRAM_F + 1, AVR_Reg.ax1);
			}
			val = val + code.CrLF + "rjmp " + nama_komponen + "_error";
			val = val + code.CrLF + nama_komponen + "_lanjut_no_E:";
			// b is the number after the '.' in Source_D, counted from 1 and reduced to 0..7; a
			// suffix of 11 gives b = 10 % 8 = 2. Source_D must contain a '.' and a part after it
			// that byte.Parse accepts, or generation throws.
			byte b = (byte)((checked(byte.Parse(mF.Source_D.Split(new char[]
			{
				'.'
			})[1])) - 1) % 8);
			// Data starts at 1795 (0x0703), after the address, function and byte count. Each data
			// byte is spread at bit offset b: its low 8-b bits go into bits b..7 of D+i and its
			// high b bits into bits 0..b-1 of D+i+1. With b = 2, data 0b10110101 gives D+i =
			// 0b110101xx and D+i+1 = xxxxxx10. All 8 bits are copied, so when C is not a multiple
			// of 8 the unused bits of the last byte are written too.
			for (int i = 0; i < panjang_byte; i++)
			{
				val = val + code.CrLF + "lds ax1, " + (1795 + i).ToString();
				val = val + code.CrLF + "mov ax2,ax1";
				// A byte is written only while its address is below PetaMemori.Binary + 16, so an
				// area near that limit is cut short rather than written past it.
				if (mF.Alamat_pada_SRAM_D + i < unchecked(PetaMemori.Binary + 16))
				{
					val = val + code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register(mF.Alamat_pada_SRAM_D + i, AVR_Reg.ax3);
					// The mask keeps bits 0..b-1 of the existing byte, which hold neighbouring
					// bits or the previous iteration's spill-over. The lsl chain then moves the
					// data up by b places.
					if (b == 0)
					{
						val = val + code.CrLF + "andi ax3,0";
					}
					else if (b == 1)
					{
						val = val + code.CrLF + "andi ax3,0b00000001";
					}
					else if (b == 2)
					{
						val = val + code.CrLF + "andi ax3,0b00000011";
					}
					else if (b == 3)
					{
						val = val + code.CrLF + "andi ax3,0b00000111";
					}
					else if (b == 4)
					{
						val = val + code.CrLF + "andi ax3,0b00001111";
					}
					else if (b == 5)
					{
						val = val + code.CrLF + "andi ax3,0b00011111";
					}
					else if (b == 6)
					{
						val = val + code.CrLF + "andi ax3,0b00111111";
					}
					else if (b == 7)
					{
						val = val + code.CrLF + "andi ax3,0b01111111";
					}
					for (int j = 0; j < b; j++)
					{
						val = val + code.CrLF + "lsl ax2";
					}
					val = val + code.CrLF + "or ax2,ax3";
					val = val + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mF.Alamat_pada_SRAM_D + i, AVR_Reg.ax2);
				}
				// The mask keeps bits b..7 of D+i+1, and 8-b right shifts leave only the data's
				// top b bits. With b = 0 the mask is 0xff and eight shifts clear ax2, so the byte
				// is rewritten unchanged. The next iteration's first half reads this byte back and
				// keeps these low bits.
				if (mF.Alamat_pada_SRAM_D + i + 1 < unchecked(PetaMemori.Binary + 16))
				{
					val = val + code.CrLF + "mov ax2,ax1";
					val = val + code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register(mF.Alamat_pada_SRAM_D + i + 1, AVR_Reg.ax3);
					if (b == 0)
					{
						val = val + code.CrLF + "andi ax3,0xff";
					}
					else if (b == 1)
					{
						val = val + code.CrLF + "andi ax3,0b11111110";
					}
					else if (b == 2)
					{
						val = val + code.CrLF + "andi ax3,0b11111100";
					}
					else if (b == 3)
					{
						val = val + code.CrLF + "andi ax3,0b11111000";
					}
					else if (b == 4)
					{
						val = val + code.CrLF + "andi ax3,0b11110000";
					}
					else if (b == 5)
					{
						val = val + code.CrLF + "andi ax3,0b11100000";
					}
					else if (b == 6)
					{
						val = val + code.CrLF + "andi ax3,0b11000000";
					}
					else if (b == 7)
					{
						val = val + code.CrLF + "andi ax3,0b10000000";
					}
					for (int j = 0; j < 8 - b; j++)
					{
						val = val + code.CrLF + "lsr ax2";
					}
					val = val + code.CrLF + "or ax2,ax3";
					val = val + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mF.Alamat_pada_SRAM_D + i + 1, AVR_Reg.ax2);
				}
			}
			// The success path jumps over the error code. _error clears line_energy and falls
			// through to the same end label, which is the target of every rjmp _error above.
			val = val + code.CrLF + "rjmp " + nama_komponen;
			val = val + code.CrLF + nama_komponen + "_error:";
			val = val + code.CrLF + "ldi line_energy, 0";
			val = val + code.CrLF + nama_komponen + ":";
			return val;
		}

		/// <summary>
		/// Follows the same steps as MF1_128 but uses function code 2 on USART0. It has no PD4
		/// control, no post-send delay and no exception-reply branch, and ax must be an MF2.
		/// </summary>
		public static string MF2(Ikomponen ax, string nama_komponen)
		{
			string val = code.CrLF;
			MF2 mF = ax as MF2;
			byte[] array = new byte[6];
			byte[] array2 = new byte[10];
			val += AVR_CODE.Cek_Signal(nama_komponen);
			// With RXCIE0 left out, the receive interrupt is off and bytes stay in UDR0 for the
			// polling loop below. The block turns it back on before it ends.
			val = val + code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)";
			val = val + code.CrLF + "sts UCSR0B, ax1";

			// The E-to-UBRR mapping is the same as in MF1_128, written to UBRR0L; any other E
			// leaves UBRR0L unchanged.
			if (mF.Konstanta_E == 0)
			{
				val = val + code.CrLF + "ldi ac1, 0x67";
				val = val + code.CrLF + "sts UBRR0L, ac1";
			}
			else if (mF.Konstanta_E == 1)
			{
				val = val + code.CrLF + "ldi ac1, 0x44";
				val = val + code.CrLF + "sts UBRR0L, ac1";
			}
			else if (mF.Konstanta_E == 2)
			{
				val = val + code.CrLF + "ldi ac1, 0x33";
				val = val + code.CrLF + "sts UBRR0L, ac1";
			}
			else if (mF.Konstanta_E == 3)
			{
				val = val + code.CrLF + "ldi ac1, 0x19";
				val = val + code.CrLF + "sts UBRR0L, ac1";
			}
			else if (mF.Konstanta_E == 4)
			{
				val = val + code.CrLF + "ldi ac1, 0x10";
				val = val + code.CrLF + "sts UBRR0L, ac1";
			}
			else if (mF.Konstanta_E == 5)
			{
				val = val + code.CrLF + "ldi ac1, 0x08";
				val = val + code.CrLF + "sts UBRR0L, ac1";
			}
			short panjang_bit = mF.Konstanta_C;
			int panjang_byte = panjang_bit / 8;
			if (panjang_bit % 8 != 0)
			{
				panjang_byte++;
			}
			// For C = 16, panjang_byte = 2 and Jumlah_byte_expected = 7.
			byte Jumlah_byte_expected = (byte)(panjang_byte + 5);
			array[0] = (byte)mF.Konstanta_A;
			array[1] = 2;
			array[2] = (byte)(mF.Konstanta_B >> 8);
			array[3] = (byte)(mF.Konstanta_B & 0xFF);
			array[4] = (byte)(mF.Konstanta_C >> 8);
			array[5] = (byte)(mF.Konstanta_C & 0xFF);
			ushort crc = SIM.ComputeCrc(array);
			array2[0] = (byte)mF.Konstanta_A;
			array2[1] = 2;
			array2[2] = (byte)(mF.Konstanta_B >> 8);
			array2[3] = (byte)(mF.Konstanta_B & 0xFF);
			array2[4] = (byte)(mF.Konstanta_C >> 8);
			array2[5] = (byte)(mF.Konstanta_C & 0xFF);
			array2[6] = (byte)(crc & 0xFF);
			array2[7] = (byte)((uint)crc >> 8);
			val = val + code.CrLF + "ldi ax1, " + array2[0].ToString();
			val = val + code.CrLF + "sts data_module1, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[1].ToString();
			val = val + code.CrLF + "sts data_module2, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[2].ToString();
			val = val + code.CrLF + "sts data_module3, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[3].ToString();
			val = val + code.CrLF + "sts data_module4, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[4].ToString();
			val = val + code.CrLF + "sts data_module5, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[5].ToString();
			val = val + code.CrLF + "sts data_module6, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[6].ToString();
			val = val + code.CrLF + "sts data_module7, ax1";
			val = val + code.CrLF + "ldi ax1, " + array2[7].ToString();
			val = val + code.CrLF + "sts data_module8, ax1";
			val = val + code.CrLF + "ldi YH, 7";
			val = val + code.CrLF + "ldi YL, 0";
			val = val + code.CrLF + "ldi ax2, 8";
			val = val + code.CrLF + nama_komponen + "Kirim_Modbus_Request:";
			val = val + code.CrLF + "ld ax1, Y+";
			val = val + code.CrLF + nama_komponen + "Modbus_send_char:";
			val = val + code.CrLF + "lds ac3, UCSR0A";
			val = val + code.CrLF + "sbrs ac3, UDRE0";
			val = val + code.CrLF + "rjmp " + nama_komponen + "Modbus_send_char";
			val = val + code.CrLF + "sts UDR0, ax1";
			val = val + code.CrLF + "dec ax2";
			val = val + code.CrLF + "tst ax2";
			val = val + code.CrLF + "brne " + nama_komponen + "Kirim_Modbus_Request";
			// Receive setup follows the last write to UDR0 directly, with no wait for the
			// transmitter.
			val = val + code.CrLF + "ldi YH, 7";
			val = val + code.CrLF + "ldi YL, 0";
			// ac1 is read once before the loop and never refreshed, so Konstanta_F caps the whole
			// reply in milliseconds, not each byte, and cpi needs F in 0..255. The loop always
			// waits for Jumlah_byte_expected bytes, so a shorter exception reply ends in the
			// timeout.
			val = val + code.CrLF + "ldi ax2, " + Jumlah_byte_expected.ToString();
			val = val + code.CrLF + "lds ac1, current_1ms";
			val = val + code.CrLF + nama_komponen + "terima_byte_respon:";
			val = val + code.CrLF + nama_komponen + "terima_char_respon:";
			val = val + code.CrLF + "lds ac2, current_1ms";
			val = val + code.CrLF + "sub ac2,ac1";
			val = val + code.CrLF + "cpi ac2," + mF.Konstanta_F.ToString();
			val = val + code.CrLF + "brlo " + nama_komponen + "_lanjut";
			val = val + code.CrLF + "rjmp " + nama_komponen + "_error";
			val = val + code.CrLF + nama_komponen + "_lanjut:";
			val = val + code.CrLF + "lds ac3, UCSR0A";
			val = val + code.CrLF + "sbrs ac3, RXC0";
			val = val + code.CrLF + "rjmp " + nama_komponen + "terima_char_respon";
			val = val + code.CrLF + "lds ax1, UDR0";
			val = val + code.CrLF + "st Y+, ax1";
			val = val + code.CrLF + "dec ax2";
			val = val + code.CrLF + "tst ax2";
			val = val + code.CrLF + "brne " + nama_komponen + "terima_byte_respon";

			// This restores UBRR0L from Project.Baudrate and turns RXCIE0 back on, undoing the
			// setup at the start. It runs before the CRC check so the success path also restores.
			// For a rate outside these six no ldi is emitted, and UBRR0L gets whatever ac1 holds.
			if (Project.Baudrate == 9600)
			{
				val = val + code.CrLF + "ldi ac1, 103";
			}
			else if (Project.Baudrate == 14400)
			{
				val = val + code.CrLF + "ldi ac1, 68";
			}
			else if (Project.Baudrate == 19200)
			{
				val = val + code.CrLF + "ldi ac1, 51";
			}
			else if (Project.Baudrate == 38400)
			{
				val = val + code.CrLF + "ldi ac1, 25";
			}
			else if (Project.Baudrate == 57600)
			{
				val = val + code.CrLF + "ldi ac1, 16";
			}
			else if (Project.Baudrate == 115200)
			{
				val = val + code.CrLF + "ldi ac1, 8";
			}
			val = val + code.CrLF + "sts UBRR0L, ac1";

			val = val + code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)";
			val = val + code.CrLF + "sts UCSR0B, ax1";


			// No exception-length case is handled here, so the CRC covers panjang_byte + 3 bytes.
			val = val + code.CrLF + "ldi ax1, " + (Jumlah_byte_expected - 2).ToString();
			val = val + code.CrLF + "sts CRC_Jumlah_Data, ax1";
			val = val + code.CrLF + "ldi ax1, 7";
			val = val + code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
			val = val + code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
			val = val + code.CrLF + "call Update_CRC";
			val = val + code.CrLF + "lds ax1, CRC_Hasil_Hi";
			// The received CRC sits right after the data: CRC_Hasil_Hi is compared with address
			// 1795+panjang_byte and CRC_Hasil_Lo with address 1796+panjang_byte.
			val = val + code.CrLF + "lds ax2, " + (1795 + panjang_byte).ToString();
			val = val + code.CrLF + "cp ax1, ax2";
			val = val + code.CrLF + "breq " + nama_komponen + "_lanjut2";
			val = val + code.CrLF + "rjmp " + nama_komponen + "_error";
			val = val + code.CrLF + nama_komponen + "_lanjut2:";
			val = val + code.CrLF + "lds ax1, CRC_Hasil_Lo";
			val = val + code.CrLF + "lds ax2, " + (1796 + panjang_byte).ToString();
			val = val + code.CrLF + "cp ax1, ax2";
			val = val + code.CrLF + "breq " + nama_komponen + "_lanjut3";
			val = val + code.CrLF + "rjmp " + nama_komponen + "_error";
			val = val + code.CrLF + nama_komponen + "_lanjut3:";
			// The bit offset and packing follow the same rules as in MF1_128.
			byte b = (byte)((checked(byte.Parse(mF.Source_D.Split(new char[]
			{
				'.'
			})[1])) - 1) % 8);
			for (int i = 0; i < panjang_byte; i++)
			{
				val = val + code.CrLF + "lds ax1, " + (1795 + i).ToString();
				val = val + code.CrLF + "mov ax2,ax1";
				if (mF.Alamat_pada_SRAM_D + i < unchecked(PetaMemori.Binary + 16))
				{
					val = val + code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register(mF.Alamat_pada_SRAM_D + i, AVR_Reg.ax3);
					if (b == 0)
					{
						val = val + code.CrLF + "andi ax3,0";
					}
					else if (b == 1)
					{
						val = val + code.CrLF + "andi ax3,0b00000001";
					}
					else if (b == 2)
					{
						val = val + code.CrLF + "andi ax3,0b00000011";
					}
					else if (b == 3)
					{
						val = val + code.CrLF + "andi ax3,0b00000111";
					}
					else if (b == 4)
					{
						val = val + code.CrLF + "andi ax3,0b00001111";
					}
					else if (b == 5)
					{
						val = val + code.CrLF + "andi ax3,0b00011111";
					}
					else if (b == 6)
					{
						val = val + code.CrLF + "andi ax3,0b00111111";
					}
					else if (b == 7)
					{
						val = val + code.CrLF + "andi ax3,0b01111111";
					}
					for (int j = 0; j < b; j++)
					{
						val = val + code.CrLF + "lsl ax2";
					}
					val = val + code.CrLF + "or ax2,ax3";
					val = val + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mF.Alamat_pada_SRAM_D + i, AVR_Reg.ax2);
				}
				if (mF.Alamat_pada_SRAM_D + i + 1 < unchecked(PetaMemori.Binary + 16))
				{
					val = val + code.CrLF + "mov ax2,ax1";
					val = val + code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register(mF.Alamat_pada_SRAM_D + i + 1, AVR_Reg.ax3);
					if (b == 0)
					{
						val = val + code.CrLF + "andi ax3,0xff";
					}
					else if (b == 1)
					{
						val = val + code.CrLF + "andi ax3,0b11111110";
					}
					else if (b == 2)
					{
						val = val + code.CrLF + "andi ax3,0b11111100";
					}
					else if (b == 3)
					{
						val = val + code.CrLF + "andi ax3,0b11111000";
					}
					else if (b == 4)
					{
						val = val + code.CrLF + "andi ax3,0b11110000";
					}
					else if (b == 5)
					{
						val = val + code.CrLF + "andi ax3,0b11100000";
					}
					else if (b == 6)
					{
						val = val + code.CrLF + "andi ax3,0b11000000";
					}
					else if (b == 7)
					{
						val = val + code.CrLF + "andi ax3,0b10000000";
					}
					for (int j = 0; j < 8 - b; j++)
					{
						val = val + code.CrLF + "lsr ax2";
					}
					val = val + code.CrLF + "or ax2,ax3";
					val = val + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mF.Alamat_pada_SRAM_D + i + 1, AVR_Reg.ax2);
				}
			}
			val = val + code.CrLF + "rjmp " + nama_komponen;
			val = val + code.CrLF + nama_komponen + "_error:";
			val = val + code.CrLF + "ldi line_energy, 0";

			// The error path repeats the USART0 restore because a timeout jumps here from the
			// receive loop before the first restore runs. A CRC failure passes both restores,
			// which write the same values.
			if (Project.Baudrate == 9600)
			{
				val = val + code.CrLF + "ldi ac1, 103";
			}
			else if (Project.Baudrate == 14400)
			{
				val = val + code.CrLF + "ldi ac1, 68";
			}
			else if (Project.Baudrate == 19200)
			{
				val = val + code.CrLF + "ldi ac1, 51";
			}
			else if (Project.Baudrate == 38400)
			{
				val = val + code.CrLF + "ldi ac1, 25";
			}
			else if (Project.Baudrate == 57600)
			{
				val = val + code.CrLF + "ldi ac1, 16";
			}
			else if (Project.Baudrate == 115200)
			{
				val = val + code.CrLF + "ldi ac1, 8";
			}
			val = val + code.CrLF + "sts UBRR0L, ac1";

			val = val + code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)";
			val = val + code.CrLF + "sts UCSR0B, ax1";

			val = val + code.CrLF + nama_komponen + ":";
			return val;
		}
	}
}
