/*
 * Builds AVR assembly text, one block per component kind. Each method casts the Ikomponen to its
 * own type, adds the text from AVR_CODE.Cek_Signal, appends lines joined with code.CrLF and
 * returns the string, usually ending in a label named nama_komponen. WPWM sends a four-byte value
 * over TWI for a "Pulse V1" source. ENDIC, COPY and CLTI move 16- and 32-bit SRAM values through
 * ax1..ax4 with different byte orders. PCOPY reads a bounded, indexed two-byte element, and MF1
 * runs a Modbus exchange on USART0 and merges the returned bits into SRAM. nama_komponen prefixes
 * every emitted label, so it must be unique in the program.
 */
using System;
using System.Windows;
using OTSMVVM;

namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// ax must be a WPWM, because the as-cast gives null otherwise and reading x.Source_A then
        /// throws NullReferenceException. The emitted code starts a TWI transfer, sends the address
        /// byte, a 1 and the four bytes of D, waits, and clears line_energy if the start fails.
        /// </summary>
        public static string WPWM(Ikomponen ax, string nama_komponen)
        {
            string hasil = code.CrLF;
            WPWM x = ax as WPWM;
            hasil += code.CrLF + "; ---- WPWM ---- ";

            #region ___________baca Signal___________
            hasil += AVR_CODE.Cek_Signal(nama_komponen);
            #endregion

            // The == comparison is ordinal and case-sensitive. Any other Source_A returns only the
            // header and the signal check, with no closing label.
            if (x.Source_A == "Pulse V1")
            {
                // TWBR is written before TWISTART because the bit rate must already be set when
                // the start condition goes out.
                hasil += code.CrLF + "LDI ax1,0x0C; 400 kHz";
                hasil += code.CrLF + "STS TWBR,ax1;";
                // status_twi is cleared first so that a nonzero value read after TWISTART comes
                // from this start attempt and not from an earlier transfer.
                hasil += code.CrLF + "sts status_twi,reg_zero";
                hasil += code.CrLF + "call TWISTART";
                hasil += code.CrLF + "lds ax1, status_twi";
                hasil += code.CrLF + "cpi ax1,0";
                // breq reaches only about ±64 words, and _gagal lies past the whole transfer and
                // delay. The short branch jumps over a full-range jmp, which then carries the
                // failure case.
                hasil += code.CrLF + "breq " + nama_komponen + "_tidak_gagal";
                hasil += code.CrLF + "jmp " + nama_komponen + "_gagal";
                hasil += code.CrLF + nama_komponen + "_tidak_gagal:";
                // The 7-bit address fills bits 7..1 and bit 0 stays 0 for a write. For example,
                // Konstanta_B = 0x20 gives 0x40.
                hasil += code.CrLF + "ldi  ac1," + (2 * x.Konstanta_B).ToString();
                hasil += code.CrLF + "call TWIPUT_MT_SALVEADD_NW";
                // A first data byte of 1 goes ahead of the value, so the receiver gets five bytes
                // in all.
                hasil += code.CrLF + "ldi ac1, 1; kode_terima == 1";
                hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
                // BYTE4 goes first, so the top byte leads. Only the fourth byte is sent with the
                // NACK routine, which marks it as the last byte of the write.
                if (x.Is_Source_D_Konstant)
                {
                    hasil += code.CrLF + "ldi ac1, BYTE4(" + x.Konstanta_D + ")";
                    hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
                    hasil += code.CrLF + "ldi ac1, BYTE3(" + x.Konstanta_D + ")";
                    hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
                    hasil += code.CrLF + "ldi ac1, BYTE2(" + x.Konstanta_D + ")";
                    hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
                    hasil += code.CrLF + "ldi ac1, LOW(" + x.Konstanta_D + ")";
                    hasil += code.CrLF + "call TWIPUT_MT_DATA_NACK";
                }
                else
                {
                    // A long in SRAM keeps its top byte at the lowest address, so D is read first
                    // to send the top byte first, as the constant path does.
                    hasil += code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_D, AVR_Reg.ac1);
                    hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
                    hasil += code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_D + 1, AVR_Reg.ac1);
                    hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
                    hasil += code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_D + 2, AVR_Reg.ac1);
                    hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
                    hasil += code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_D + 3, AVR_Reg.ac1);
                    hasil += code.CrLF + "call TWIPUT_MT_DATA_NACK";
                }
                // After the stop, wdr resets the watchdog, because the busy wait below lasts long
                // enough to matter.
                hasil += code.CrLF + "call TWISTOP_NW";
                hasil += code.CrLF + "wdr";
                // Traced: ac2 counts 101 down to 0, then ac1 drops to 7 and ac2 wraps from 0
                // through 255 seven more times. That makes 101 + 7 × 256 = 1893 passes of the
                // inner dec.
                hasil += code.CrLF + "ldi ac1,8";
                hasil += code.CrLF + "ldi ac2,101";
                hasil += code.CrLF + nama_komponen + "_tunggu:";
                hasil += code.CrLF + "dec ac2";
                hasil += code.CrLF + "brne " + nama_komponen + "_tunggu";
                hasil += code.CrLF + "dec ac1";
                hasil += code.CrLF + "brne " + nama_komponen + "_tunggu";
                // On success this jumps over the failure line, so line_energy is left as it was.
                hasil += code.CrLF + " rjmp " + nama_komponen;
                hasil += code.CrLF + nama_komponen + "_gagal:";
                // The failure path clears line_energy and falls through to the end label.
                hasil += code.CrLF + "ldi line_energy, 0";
                hasil += code.CrLF + nama_komponen + ":";
            }
            return hasil;
        }

        /// <summary>
        /// Emits code that copies A to B with the byte order reversed. A long stored as 11 22 33 44
        /// at A is read into ax4..ax1 as 11, 22, 33, 44 and written back as 44 33 22 11 at B. A
        /// 16-bit pair is swapped in the same way.
        /// </summary>
        public static string ENDIC(Ikomponen ax, string nama_komponen)
        {
            string hasil = code.CrLF;
            ENDIC x = ax as ENDIC;
            hasil += "; === ENDIC ===" + code.CrLF;

            #region ___________baca Signal___________
            hasil += AVR_CODE.Cek_Signal(nama_komponen);
            #endregion
           
                // The constant is loaded with the lowest byte in ax1, the same layout the 'L' read
                // produces.
                if (x.Is_Source_A_Konstant)
                {
                    hasil += code.CrLF + "ldi ax1,LOW(" + x.Konstanta_A + ")";
                    hasil += code.CrLF + "ldi ax2,BYTE2(" + x.Konstanta_A + ")";
                    hasil += code.CrLF + "ldi ax3,BYTE3(" + x.Konstanta_A + ")";
                    hasil += code.CrLF + "ldi ax4,BYTE4(" + x.Konstanta_A + ")";
                }
                else
                {
                    // Source_A must not be empty, because reading [0] on "" throws
                    // IndexOutOfRangeException. For 'L', the top byte at A ends up in ax4.
                    if (x.Source_A[0] == 'L')
                    {
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 3, AVR_Reg.ax1);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 2, AVR_Reg.ax2);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 1, AVR_Reg.ax3);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A, AVR_Reg.ax4);
                    }
                    else
                    {
                        // Any other first letter is read as two bytes: the byte at A goes to ax2
                        // and the byte at A+1 to ax1.
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A, AVR_Reg.ax2);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 1, AVR_Reg.ax1);
                    }

                }

                // The write pairs the registers with the opposite addresses from the read. ax1,
                // the lowest byte, lands at B, which reverses the four bytes.
                if (x.Source_B[0] == 'L')
                {
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 3, AVR_Reg.ax4);
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 2, AVR_Reg.ax3);
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 1, AVR_Reg.ax2);
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B, AVR_Reg.ax1);
                }
                else
                {
                    // The 16-bit write puts ax1 at B and ax2 at B+1, so the byte from A+1 comes
                    // first.
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 1, AVR_Reg.ax2);
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B, AVR_Reg.ax1);
                }
            
            hasil += code.CrLF + nama_komponen + ":";
            return hasil;
        }

        /// <summary>
        /// Copies A to B, converting between four-byte 'L' values, 'S'/'R'/'B' values and other
        /// 16-bit values. A four-byte value keeps its top byte at the lowest address. 'S'/'R'/'B'
        /// put the byte at the lower address into ax1, the low byte. Other 16-bit values keep the
        /// high byte first and are sign-extended.
        /// </summary>
        public static string COPY(Ikomponen ax, string nama_komponen)
        {
            string hasil = code.CrLF;
            COPY x = ax as COPY;

            #region ___________baca Signal___________
            hasil += AVR_CODE.Cek_Signal(nama_komponen);
            #endregion
            
                // Only the needed bytes of ax1..ax4 reach B, so a 16-bit destination takes LOW and
                // BYTE2 of the constant.
                if (x.Is_Source_A_Konstant)
                {
                    hasil += code.CrLF + "ldi ax1,LOW(" + x.Konstanta_A + ")";
                    hasil += code.CrLF + "ldi ax2,BYTE2(" + x.Konstanta_A + ")";
                    hasil += code.CrLF + "ldi ax3,BYTE3(" + x.Konstanta_A + ")";
                    hasil += code.CrLF + "ldi ax4,BYTE4(" + x.Konstanta_A + ")";
                }
                else
                {
                    // This read puts the top byte, at A, into ax4, the same layout the constant
                    // path produces.
                    if (x.Source_A[0] == 'L')
                    {
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 3, AVR_Reg.ax1);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 2, AVR_Reg.ax2);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 1, AVR_Reg.ax3);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A, AVR_Reg.ax4);
                    }
                    else if ((x.Source_A[0] == 'S') || (x.Source_A[0] == 'R') || (x.Source_A[0] == 'B'))
                    {
                        // For these types, the byte at A is the low byte in ax1 and the byte at
                        // A+1 is the high byte in ax2. This is the reverse of the final else
                        // branch.
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 1, AVR_Reg.ax2);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A, AVR_Reg.ax1);
                        // An 'L' destination stores ax3/ax4 too: the 16 bits go in with zero upper bytes.
                        hasil += code.CrLF + "clr ax3";
                        hasil += code.CrLF + "clr ax4";
                    }
                    else
                    {
                        // ac1 is preset to 0 because sbrc skips the ldi of 0xff when bit 7 of the
                        // high byte is clear. For example, bytes 80 05 give ax2 = 0x80, ac1 = 0xff
                        // and ax1..ax4 = 0xFFFF8005. With bytes 00 05 the result would be
                        // 0x00000005.
                        hasil += code.CrLF + "ldi ac1,0";
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A, AVR_Reg.ax2);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 1, AVR_Reg.ax1);
                        hasil += code.CrLF + "sbrc ax2,7";
                        hasil += code.CrLF + "ldi ac1,0xff";
                        hasil += code.CrLF + "mov ax3,ac1";
                        hasil += code.CrLF + "mov ax4,ac1";
                    }
                }

                // A four-byte destination gets ax4, the top byte, at B, matching how 'L' values
                // are read.
                if (x.Source_B[0] == 'L')
                {
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 3, AVR_Reg.ax1);
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 2, AVR_Reg.ax2);
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 1, AVR_Reg.ax3);
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B, AVR_Reg.ax4);
                }
                else if ((x.Source_B[0] == 'S') || (x.Source_B[0] == 'R') || (x.Source_B[0] == 'B'))
                {
                    // The low byte goes to B, matching the 'S'/'R'/'B' read. From an 'L' or
                    // constant source, only the low 16 bits are kept.
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 1, AVR_Reg.ax2);
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B, AVR_Reg.ax1);
                }
                else if ((x.Source_A[0] == 'S') || (x.Source_A[0] == 'R') || (x.Source_A[0] == 'B'))
                {
                    // The destination here is a high-first 16-bit type and the source is 'S', 'R'
                    // or 'B'. The high byte ax2 goes to B, so the source bytes are swapped, and no
                    // call is emitted before the store.
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 1, AVR_Reg.ax1);
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B, AVR_Reg.ax2);
                }
                else
                {
                    // Sources that are constants, 'L' values or high-first 16-bit values go
                    // through Pembatasan_signed16bit_ax on the ax registers. After that, ax2 goes
                    // to B and ax1 to B+1.
                    hasil += code.CrLF + "call Pembatasan_signed16bit_ax";
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 1, AVR_Reg.ax1);
                    hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B, AVR_Reg.ax2);
                }
            
            hasil += code.CrLF + nama_komponen + ":";
            return hasil;
        }

        /// <summary>
        /// Emits code that writes a constant or 'L' source to B as four bytes, top byte at B, using
        /// the same register layout as COPY.
        /// </summary>
        public static string CLTI(Ikomponen ax, string nama_komponen)
        {
            string hasil = code.CrLF;
            CLTI x = ax as CLTI;

            #region ___________baca Signal___________
            hasil += AVR_CODE.Cek_Signal(nama_komponen);
            #endregion
            
                if (x.Is_Source_A_Konstant)
                {
                    hasil += code.CrLF + "ldi ax1,LOW(" + x.Konstanta_A + ")";
                    hasil += code.CrLF + "ldi ax2,BYTE2(" + x.Konstanta_A + ")";
                    hasil += code.CrLF + "ldi ax3,BYTE3(" + x.Konstanta_A + ")";
                    hasil += code.CrLF + "ldi ax4,BYTE4(" + x.Konstanta_A + ")";
                }
                else
                {
                    if (x.Source_A[0] == 'L')
                    {
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 3, AVR_Reg.ax1);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 2, AVR_Reg.ax2);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A + 1, AVR_Reg.ax3);
                        hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_A, AVR_Reg.ax4);
                    }

                }

                // B is always written as four bytes, whatever type Source_B names.
                hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 3, AVR_Reg.ax1);
                hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 2, AVR_Reg.ax2);
                hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B + 1, AVR_Reg.ax3);
                hasil += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM_B, AVR_Reg.ax4);
            
            hasil += code.CrLF + nama_komponen + ":";
            return hasil;
        }

        /// <summary>
        /// Emits code that treats A as the start of a table of two-byte elements. It picks one
        /// element by a signed 8-bit index taken from B, keeps the address inside
        /// PetaMemori.Integer .. Integer+198, and copies those two bytes to C and C+1.
        /// </summary>
        public static string PCOPY(Ikomponen ax, string nama_komponen)
        {
            string hasil = code.CrLF;
            PCOPY x = ax as PCOPY;

            #region ___________baca Signal___________
            hasil += AVR_CODE.Cek_Signal(nama_komponen);
            #endregion
            

                // ax2:ax1 holds the table base, the address of A itself, not its contents.
                hasil += code.CrLF + "ldi ax2, HIGH(" + x.Alamat_pada_SRAM_A + ")";
                hasil += code.CrLF + "ldi ax1, LOW(" + x.Alamat_pada_SRAM_A + ")";

                // Only ax3 is used as the index. From SRAM, only the byte at B+1 is read, which is
                // the low byte in the high-first 16-bit layout.
                if (x.Is_Source_B_Konstant)
                {
                    hasil += AVR_CODE.LDI_Short(AVR_Reg.ax3, AVR_Reg.ax4, x.Konstanta_B);
                }
                else
                {
                    hasil += AVR_CODE.Baca_SRAM_menuju_Register((x.Alamat_pada_SRAM_B) + 1, AVR_Reg.ax3);
                }
                // muls multiplies signed values, so r1:r0 = ax3 × 2. Index 5 gives 10, so the
                // address becomes A+10. Index 0xFF (−1) gives 0xFFFE, which moves the address back
                // to A−2 after the 16-bit add.
                hasil += code.CrLF + "ldi ac1,2";
                hasil += code.CrLF + "muls ax3,ac1";
                // adc carries the low-byte overflow into the high byte, so the sum is a full
                // 16-bit address.
                hasil += code.CrLF + "add ax1,r0";
                hasil += code.CrLF + "adc ax2,r1";

                // The comparison is unsigned. Any address at or above Integer+198 is set to
                // Integer+198, so the two-byte read never goes past Integer+199. For example, A =
                // Integer+190 with index 10 gives Integer+210, which becomes Integer+198.
                hasil += code.CrLF + "ldi ac2, HIGH(" + (PetaMemori.Integer + 198) + ")";
                hasil += code.CrLF + "ldi ac1, LOW(" + (PetaMemori.Integer + 198) + ")";
                hasil += code.CrLF + "cp ax1,ac1";
                hasil += code.CrLF + "cpc ax2,ac2";
                hasil += code.CrLF + "brlo " + nama_komponen + "no_overflow";
                hasil += code.CrLF + "ldi ax2, HIGH(" + (PetaMemori.Integer + 198) + ")";
                hasil += code.CrLF + "ldi ax1, LOW(" + (PetaMemori.Integer + 198) + ")";
                hasil += code.CrLF + nama_komponen + "no_overflow:";

                // The lower bound runs after the upper one. A negative index that lands below
                // Integer, such as A = Integer with index −1, is raised back to Integer.
                hasil += code.CrLF + "ldi ac2, HIGH(" + PetaMemori.Integer + ")";
                hasil += code.CrLF + "ldi ac1, LOW(" + PetaMemori.Integer + ")";
                hasil += code.CrLF + "cp ax1,ac1";
                hasil += code.CrLF + "cpc ax2,ac2";
                hasil += code.CrLF + "brsh " + nama_komponen + "no_underflow";
                hasil += code.CrLF + "ldi ax2, HIGH(" + PetaMemori.Integer + ")";
                hasil += code.CrLF + "ldi ax1, LOW(" + PetaMemori.Integer + ")";
                hasil += code.CrLF + nama_komponen + "no_underflow:";

                // The address moves into Y before the loads overwrite ax1 and ax2 with the element
                // bytes.
                hasil += code.CrLF + "mov YH, ax2";
                hasil += code.CrLF + "mov YL, ax1";
                hasil += code.CrLF + "ld ax1, Y+ ";
                hasil += code.CrLF + "ld ax2, Y+ ";
                #region ___________Tulis hasil___________
                // The two bytes are stored in the order they were read, so C and C+1 mirror the
                // element.
                hasil += code.CrLF + "LDI YH, HIGH(" + x.Alamat_pada_SRAM_C + ")";
                hasil += code.CrLF + "LDI YL, LOW(" + x.Alamat_pada_SRAM_C + ")";
                hasil += code.CrLF + "st Y+,ax1";
                hasil += code.CrLF + "st Y+,ax2";
                #endregion
            hasil += code.CrLF + nama_komponen + ":";
            return hasil;
        }

        /// <summary>
        /// Emits a Modbus exchange on USART0. It sends an 8-byte request (slave Konstanta_A,
        /// function 1, start Konstanta_B, count Konstanta_C, CRC), then polls for the reply with a
        /// Konstanta_F millisecond limit and checks its CRC. It then shifts the returned bit bytes
        /// into SRAM starting at D's bit position. Every way out rewrites UBRR0L and UCSR0B from
        /// Project.Baudrate.
        /// </summary>
        public static string MF1(Ikomponen ax, string nama_komponen)
        {
            string hasil = code.CrLF;
            MF1 mf1 = ax as MF1;
            // arr_request holds only the six bytes the CRC is computed over. arr_kirim is the
            // frame that actually goes out.
            byte[] arr_request = new byte[6];
            byte[] arr_kirim = new byte[10];

            #region ___________baca Signal___________
            hasil += AVR_CODE.Cek_Signal(nama_komponen);
            #endregion

            // This write leaves RXCIE0 cleared. Received bytes stay in UDR0 for the polling loop
            // below and do not go to an interrupt handler until the rate is restored.
            hasil += code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)";
            hasil += code.CrLF + "sts UCSR0B, ax1";

            #region ___________Baudrate    ___________
            // Konstanta_E values 0 to 5 pick the same UBRR0L numbers that the Project.Baudrate
            // table below maps to 9600 up to 115200 (0x67 = 103 and so on). Any other value leaves
            // UBRR0L unchanged.
            if (mf1.Konstanta_E == 0)
            {
                hasil += code.CrLF + "ldi ac1, 0x67";
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            else if (mf1.Konstanta_E == 1)
            {
                hasil += code.CrLF + "ldi ac1, 0x44";
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            else if (mf1.Konstanta_E == 2)
            {
                hasil += code.CrLF + "ldi ac1, 0x33";
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            else if (mf1.Konstanta_E == 3)
            {
                hasil += code.CrLF + "ldi ac1, 0x19";
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            else if (mf1.Konstanta_E == 4)
            {
                hasil += code.CrLF + "ldi ac1, 0x10";
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            else if (mf1.Konstanta_E == 5)
            {
                hasil += code.CrLF + "ldi ac1, 0x08";
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            #endregion

            #region ___________slave_address    ___________
            //Convert jumlah bit ke byte
            short konstanta_jumlah_bit = mf1.Konstanta_C;
            // The bit count is rounded up to whole bytes. For example, C = 10 gives 10 / 8 = 1
            // with remainder 2, so hasil_byte = 2.
            int hasil_byte = konstanta_jumlah_bit / 8;
            if ((konstanta_jumlah_bit % 8) != 0)
            {
                hasil_byte++;
            }

            // The reply holds address, function, byte count, hasil_byte data bytes and two CRC
            // bytes. For C = 10 that is 7 bytes. The value is cast to byte, so it is meant to stay
            // at 255 or below.
            byte jumlah_data_minta_ke_modul = (byte)(hasil_byte + 5);
            arr_request[0] = (byte)mf1.Konstanta_A;
            arr_request[1] = 0x01;
            arr_request[2] = (byte)((mf1.Konstanta_B >> 8) & 0xff);
            arr_request[3] = (byte)((mf1.Konstanta_B >> 0) & 0xff);
            arr_request[4] = (byte)((mf1.Konstanta_C >> 8) & 0xff);
            arr_request[5] = (byte)((mf1.Konstanta_C >> 0) & 0xff);

            // The CRC covers the six request bytes. It is stored low byte first in arr_kirim[6]
            // and high byte in arr_kirim[7].
            ushort CRC_Kirim_Ke_Modul = SIM.ComputeCrc(arr_request);
            arr_kirim[0] = (byte)mf1.Konstanta_A;
            arr_kirim[1] = 0x01;
            arr_kirim[2] = (byte)((mf1.Konstanta_B >> 8) & 0xff);
            arr_kirim[3] = (byte)((mf1.Konstanta_B >> 0) & 0xff);
            arr_kirim[4] = (byte)((mf1.Konstanta_C >> 8) & 0xff);
            arr_kirim[5] = (byte)((mf1.Konstanta_C >> 0) & 0xff);
            arr_kirim[6] = (byte)((CRC_Kirim_Ke_Modul >> 0) & 0xff);
            arr_kirim[7] = (byte)((CRC_Kirim_Ke_Modul >> 8) & 0xff);
            // The eight frame bytes are baked into the output as immediates and stored in
            // data_module1..data_module8.
            hasil += code.CrLF + "ldi ax1, " + arr_kirim[0];
            hasil += code.CrLF + "sts data_module1, ax1";
            hasil += code.CrLF + "ldi ax1, " + arr_kirim[1];
            hasil += code.CrLF + "sts data_module2, ax1";
            hasil += code.CrLF + "ldi ax1, " + arr_kirim[2];
            hasil += code.CrLF + "sts data_module3, ax1";
            hasil += code.CrLF + "ldi ax1, " + arr_kirim[3];
            hasil += code.CrLF + "sts data_module4, ax1";
            hasil += code.CrLF + "ldi ax1, " + arr_kirim[4];
            hasil += code.CrLF + "sts data_module5, ax1";
            hasil += code.CrLF + "ldi ax1, " + arr_kirim[5];
            hasil += code.CrLF + "sts data_module6, ax1";
            hasil += code.CrLF + "ldi ax1, " + arr_kirim[6];
            hasil += code.CrLF + "sts data_module7, ax1";
            hasil += code.CrLF + "ldi ax1, " + arr_kirim[7];
            hasil += code.CrLF + "sts data_module8, ax1";
            #endregion

            // The send loop reads from 0x0700, so the frame goes out correctly only if
            // data_module1..8 occupy 0x0700..0x0707.
            hasil += code.CrLF + "ldi YH, 7";
            hasil += code.CrLF + "ldi YL, 0";
            hasil += code.CrLF + "ldi ax2, 8";
            hasil += code.CrLF + nama_komponen + "Kirim_Modbus_Request:";
            hasil += code.CrLF + "ld ax1, Y+";
            hasil += code.CrLF + nama_komponen + "Modbus_send_char:";
            // The loop waits for UDRE0 before each byte, so each write to UDR0 lands in an empty
            // transmit buffer.
            hasil += code.CrLF + "lds ac3, UCSR0A";
            hasil += code.CrLF + "sbrs ac3, UDRE0";
            hasil += code.CrLF + "rjmp " + nama_komponen + "Modbus_send_char";
            hasil += code.CrLF + "sts UDR0, ax1";
            hasil += code.CrLF + "dec ax2";
            hasil += code.CrLF + "tst ax2";
            hasil += code.CrLF + "brne " + nama_komponen + "Kirim_Modbus_Request";

            // The reply is written over the request buffer, again starting at 0x0700, so reply
            // byte k sits at 0x0700 + k.
            hasil += code.CrLF + "ldi YH, 7";
            hasil += code.CrLF + "ldi YL, 0";
            hasil += code.CrLF + "ldi ax2, " + jumlah_data_minta_ke_modul;
            // The start time is read once, so Konstanta_F limits the whole reply, not each byte.
            hasil += code.CrLF + "lds ac1, current_1ms";

            #region ___________Terima Response dari Modul___________
            hasil += code.CrLF + nama_komponen + "terima_byte_respon:";
            hasil += code.CrLF + nama_komponen + "terima_char_respon:";
            // The 8-bit subtraction stays correct across wraparound. For example, start 250 and
            // now 40 give 40 − 250 = 46 (mod 256), which is below F = 50, so polling continues.
            hasil += code.CrLF + "lds ac2, current_1ms";
            hasil += code.CrLF + "sub ac2,ac1";
            hasil += code.CrLF + "cpi ac2," + mf1.Konstanta_F;
            // The branch over rjmp keeps the conditional jump short, while rjmp reaches _error,
            // which lies past the whole decoding section.
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut:";
            hasil += code.CrLF + "lds ac3, UCSR0A";
            hasil += code.CrLF + "sbrs ac3, RXC0";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon";
            hasil += code.CrLF + "lds ax1, UDR0";
            hasil += code.CrLF + "st Y+, ax1";
            hasil += code.CrLF + "dec ax2";
            hasil += code.CrLF + "tst ax2";
            hasil += code.CrLF + "brne " + nama_komponen + "terima_byte_respon";
            #endregion
            
            #region ___________Baudrate    ___________
            // The project rate is restored before the CRC check, so both a CRC failure and success
            // leave the port at the project setting.
            if (Project.Baudrate == 9600)
            {
                hasil += code.CrLF + "ldi ac1, 103";
            }
            else if (Project.Baudrate == 14400)
            {
                hasil += code.CrLF + "ldi ac1, 68";
            }
            else if (Project.Baudrate == 19200)
            {
                hasil += code.CrLF + "ldi ac1, 51";
            }
            else if (Project.Baudrate == 38400)
            {
                hasil += code.CrLF + "ldi ac1, 25";
            }
            else if (Project.Baudrate == 57600)
            {
                hasil += code.CrLF + "ldi ac1, 16";
            }
            else if (Project.Baudrate == 115200)
            {
                hasil += code.CrLF + "ldi ac1, 8";
            }
            hasil += code.CrLF + "sts UBRR0L, ac1";
            // Receive-complete interrupts are turned back on only after the polled reply has been
            // read.
            hasil += code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)";
            hasil += code.CrLF + "sts UCSR0B, ax1";
            #endregion
            
            // The CRC runs over the hasil_byte + 3 bytes at 0x0700, which are the address,
            // function, count and data without the two received CRC bytes.
            hasil += code.CrLF + "ldi ax1, " + (jumlah_data_minta_ke_modul - 2);
            hasil += code.CrLF + "sts CRC_Jumlah_Data, ax1";
            hasil += code.CrLF + "ldi ax1, 7";
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
            hasil += code.CrLF + "call Update_CRC";
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Hi";
            // The first received CRC byte, at 0x703 + hasil_byte, is compared with CRC_Hasil_Hi.
            // The second, at 0x704 + hasil_byte, is compared with CRC_Hasil_Lo. Either mismatch
            // leads to _error.
            hasil += code.CrLF + "lds ax2, " + (0x703 + hasil_byte);
            hasil += code.CrLF + "cp ax1, ax2";
            hasil += code.CrLF + "breq " + nama_komponen + "_lanjut2";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut2:";
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Lo";
            hasil += code.CrLF + "lds ax2, " + (0x704 + hasil_byte);
            hasil += code.CrLF + "cp ax1, ax2";
            hasil += code.CrLF + "breq " + nama_komponen + "_lanjut3";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut3:";

            #region ___________Olah MF1___________
            // Source_D must contain a '.' followed by a number that byte.Parse accepts. That
            // number minus 1, modulo 8, is the starting bit. For example, "x.3" gives bit 2 and
            // "x.10" gives bit 1.
            byte posisi_sumber_d = (byte)((byte.Parse(mf1.Source_D.Split('.')[1]) - 1) % 8);
            // Each received byte is split across two SRAM bytes. Its low 8 − pos bits fill the top
            // of D+i, and its high pos bits fill the bottom of D+i+1.
            for (int i = 0; i < hasil_byte; i++)
            {
                #region ___________first part___________
                // Data bytes start at 0x703, after the address, function and byte count at
                // 0x700..0x702.
                hasil += code.CrLF + "lds ax1, " + (0x703 + i);
                hasil += code.CrLF + "mov ax2,ax1";

                #region _______baca dari if_______
                // Nothing at or above PetaMemori.Binary + 16 is written, so bits that would land
                // there are dropped.
                if ((mf1.Alamat_pada_SRAM_D + i) < (PetaMemori.Binary + 16))
                {
                    hasil += code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register((mf1.Alamat_pada_SRAM_D + i), AVR_Reg.ax3);
                    // The mask keeps the low pos bits of D+i, the bits below the starting
                    // position. For pos 0 nothing is kept.
                    if (posisi_sumber_d == 0)
                    {
                        hasil += code.CrLF + "andi ax3,0";
                    }
                    else if (posisi_sumber_d == 1)
                    {
                        hasil += code.CrLF + "andi ax3,0b00000001";
                    }
                    else if (posisi_sumber_d == 2)
                    {
                        hasil += code.CrLF + "andi ax3,0b00000011";
                    }
                    else if (posisi_sumber_d == 3)
                    {
                        hasil += code.CrLF + "andi ax3,0b00000111";
                    }
                    else if (posisi_sumber_d == 4)
                    {
                        hasil += code.CrLF + "andi ax3,0b00001111";
                    }
                    else if (posisi_sumber_d == 5)
                    {
                        hasil += code.CrLF + "andi ax3,0b00011111";
                    }
                    else if (posisi_sumber_d == 6)
                    {
                        hasil += code.CrLF + "andi ax3,0b00111111";
                    }
                    else if (posisi_sumber_d == 7)
                    {
                        hasil += code.CrLF + "andi ax3,0b01111111";
                    }

                    // Worked example with pos = 2 and received 10110101: two lsl give 11010100,
                    // which is ORed with the two kept low bits of D+i.
                    for (int n = 0; n < posisi_sumber_d; n++)
                    {
                        hasil += code.CrLF + "lsl ax2";
                    }
                    hasil += code.CrLF + "or ax2,ax3";
                    hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mf1.Alamat_pada_SRAM_D + i, AVR_Reg.ax2);
                }
                #endregion
                

                #region _______baca dari else_______
                // The second half writes the received byte's top pos bits into D+i+1, and the next
                // iteration's first half keeps exactly those bits.
                if ((mf1.Alamat_pada_SRAM_D + i + 1) < (PetaMemori.Binary + 16))
                {
                    hasil += code.CrLF + "mov ax2,ax1";
                    hasil += code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register((mf1.Alamat_pada_SRAM_D + i + 1), AVR_Reg.ax3);
                    // This mask keeps the top 8 − pos bits of D+i+1. For pos 0 the mask 0xff keeps
                    // them all.
                    if (posisi_sumber_d == 0)
                    {
                        hasil += code.CrLF + "andi ax3,0xff";
                    }
                    else if (posisi_sumber_d == 1)
                    {
                        hasil += code.CrLF + "andi ax3,0b11111110";
                    }
                    else if (posisi_sumber_d == 2)
                    {
                        hasil += code.CrLF + "andi ax3,0b11111100";
                    }
                    else if (posisi_sumber_d == 3)
                    {
                        hasil += code.CrLF + "andi ax3,0b11111000";
                    }
                    else if (posisi_sumber_d == 4)
                    {
                        hasil += code.CrLF + "andi ax3,0b11110000";
                    }
                    else if (posisi_sumber_d == 5)
                    {
                        hasil += code.CrLF + "andi ax3,0b11100000";
                    }
                    else if (posisi_sumber_d == 6)
                    {
                        hasil += code.CrLF + "andi ax3,0b11000000";
                    }
                    else if (posisi_sumber_d == 7)
                    {
                        hasil += code.CrLF + "andi ax3,0b10000000";
                    }

                    // Continuing pos = 2, six lsr turn 10110101 into 00000010. For pos 0, eight
                    // shifts give 0, so D+i+1 is rewritten unchanged.
                    for (int n = 0; n < (8 - posisi_sumber_d); n++)
                    {
                        hasil += code.CrLF + "lsr ax2";
                    }
                    hasil += code.CrLF + "or ax2,ax3";
                    hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mf1.Alamat_pada_SRAM_D + i + 1, AVR_Reg.ax2);
                }
                #endregion
                
                #endregion
            }
            #endregion
            
            // Success jumps over the error block, leaving line_energy untouched.
            hasil += code.CrLF + "rjmp " + nama_komponen;
            // Timeouts and CRC mismatches both arrive here. line_energy is cleared and the port is
            // then reset as on the success path.
            hasil += code.CrLF + nama_komponen + "_error:";
            hasil += code.CrLF + "ldi line_energy, 0";

            #region ___________Baudrate    ___________
            // The same rate table is repeated because a timeout jumps here before reaching the
            // restore above.
            if (Project.Baudrate == 9600)
            {
                hasil += code.CrLF + "ldi ac1, 103";
            }
            else if (Project.Baudrate == 14400)
            {
                hasil += code.CrLF + "ldi ac1, 68";
            }
            else if (Project.Baudrate == 19200)
            {
                hasil += code.CrLF + "ldi ac1, 51";
            }
            else if (Project.Baudrate == 38400)
            {
                hasil += code.CrLF + "ldi ac1, 25";
            }
            else if (Project.Baudrate == 57600)
            {
                hasil += code.CrLF + "ldi ac1, 16";
            }
            else if (Project.Baudrate == 115200)
            {
                hasil += code.CrLF + "ldi ac1, 8";
            }
            hasil += code.CrLF + "sts UBRR0L, ac1";
            hasil += code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)";
            hasil += code.CrLF + "sts UCSR0B, ax1";
            #endregion

            // Both the success jump and the fall-through from the error block end at this label.
            hasil += code.CrLF + nama_komponen + ":";
            return hasil;
        }
    }
}
