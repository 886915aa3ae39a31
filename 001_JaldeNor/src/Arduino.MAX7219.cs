/*
 * Generates AVR assembly text for MAX7219 displays: an eight-character dot-matrix string, an
 * eight-row dot-matrix symbol, and an eight-digit seven-segment number. Each generator reads its
 * component's Source_ fields and emits the same SPI setup: master mode, SPI mode 0, most
 * significant bit first, and a clock divider chosen from Source_D. It then emits register address
 * and value transfers, each wrapped between control_bit calls with true and false for the Source_A
 * pin, and ends with the nama_komponen label. The emitted text calls Tulis_SPI_1Byte_ac1,
 * Tulis_SPI_2Byte, Delay_SPI and Cacah_bilangan32. It uses the SRAM bytes data_module1 to
 * data_module16 to pass values between steps.
 */
namespace JaldeNor {
	/// <summary>
	/// Units of Hardware (komponen) is define here
	/// </summary>
	public partial class Arduino {
		/// <summary>
		/// Generate code for LED Dot Matrix Control Max7219 (DOTSTRING)
		/// showing string alphabet on Dot Matrix
		/// </summary>
		/// <param name="ax">DOTSTRING</param>
		/// <param name="nama_komponen">untuk local label di assembly</param>
		///<returns>macro code, function code, and stuff else code</returns>
		public static string DOTSTRING7219(Ikomponen ax, string nama_komponen) {
			// The result is one string of assembly lines, each with a leading CrLF, so the block
			// starts with an empty line. The Cek_Signal output for this component comes next,
			// ahead of all SPI code.
			string code = JaldeNor.code.CrLF;             //x blank line;

			// The as cast yields null when ax is not a DOTSTRING7219, and the first field read
			// below would then throw NullReferenceException.
			var Obj = ax as DOTSTRING7219;
			code += AVR_CODE.Cek_Signal(nama_komponen);

			// Source_A must have the form "port.pin", and the part after the dot must parse as a
			// byte. For example, "X.2" gives PortX "X" and PinXn 2. Both values go only to
			// control_bit. A value without a dot makes Source[1] throw IndexOutOfRangeException.
			string[] Source = Obj.Source_A.Split('.');
			string PortX = Source[0];
			byte PinXn = byte.Parse(Source[1]);

			string Source_D = Obj.Source_D;
			string DORD = "|(1 << DORD)";                   //1 = LSB first, 0 = MSB first
			string MODE = "|(1 << CPOL)|(1 << CPHA)";
			// Source_D selects SPR1:SPR0 by exact string match: 00 divides the clock by 4, 01 by
			// 16, 10 by 64 and 11 by 128. Any other text, including "0.25", keeps this default of
			// 01.
			string SPI2X_SPR10 = "|(0 << SPR1)|(1 << SPR0)";// 16MHz/16 = 1 MHz, kalkulasi SPI frequency = ( Fosc /  2*SPI2X_SPR10)
			if (Source_D == "4") {
				SPI2X_SPR10 = "|(0 << SPR1)|(0 << SPR0)";           // 16Mz / 4 = 4 Mhz
			} else if (Source_D == "1") {
				SPI2X_SPR10 = "|(0 << SPR1)|(1 << SPR0)";           // 16Mz / 16 = 1 Mhz
			} else if (Source_D == "0.250") {
				SPI2X_SPR10 = "|(1 << SPR1)|(0 << SPR0)";           // 16Mz / 64 = 250 Khz
			} else if (Source_D == "0.125") {
				SPI2X_SPR10 = "|(1 << SPR1)|(1 << SPR0)";           // 16Mz / 128 = 125 Khz
			}
			// true is passed to control_bit before each group of bytes and its negation after, so
			// every transfer is bracketed by the two pin calls.
			bool PostionHigh = true;


			// These assignments replace the ones made above. SPCR therefore gets SPE and MSTR set,
			// CPOL=0 and CPHA=0 (SPI mode 0), DORD=0 (most significant bit first), plus the
			// selected clock bits.
			MODE = "|(0 << CPOL)|(0 << CPHA)";
			// Bit 1 of portb is cleared before the SPI control register is written. The trailing
			// semicolon starts an assembler comment.
			code += JaldeNor.code.CrLF + "cbi portb,1;";
			DORD = "|(0 << DORD)";
			code += JaldeNor.code.CrLF + "ldi ac1,(1 << SPE)" + DORD + "|(1 << MSTR)" + MODE + SPI2X_SPR10;
			code += JaldeNor.code.CrLF + "out SPCR,ac1";
			// transisi Timing diagram Max7219

			byte[] Data_char = new byte[8];
			// Positions not filled from Source_C keep ASCII 32, so they index glyph 0 of the font
			// table and show as blanks.
			for (int i = 0; i < 8; i++) {
				Data_char[i] = 32;          // 32 mean space
			}

			// Encoding.ASCII turns any character outside 0 to 127 into '?', so every byte lies in
			// the printable range the font offset expects.
			byte[] stream = System.Text.Encoding.ASCII.GetBytes(Obj.Source_C);

			// Characters are stored in reverse order. For Source_C "AB", Data_char[0] = 66 ('B'),
			// Data_char[1] = 65 ('A'), and Data_char[2] to Data_char[7] stay 32. At most eight
			// characters fit.
			for (int i = 0; i < stream.Length; i++) {
				Data_char[i] = stream[stream.Length - 1 - i];
			}

			// 32 "space", 45 "-", 48 '0"


			int Offset = 32;      //  space in ascii table, 32

			// Source_E is used as a count of characters per row. It decides how many of the eight
			// Data_char entries are sent on each row. A value of 0 or less sends no data bytes,
			// and anything above 8 behaves like 8.
			int intensity = int.Parse(Obj.Source_E);

			//Pembentukan 16 bit data pada Max 7219
			for (int i = 0; i < 8; i++) {


				// Each outer pass handles row i of every character. The address byte i + 1 selects
				// MAX7219 digit register 1 to 8, which on a dot matrix is one row.
				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				// Each of the eight blocks sends the same row address followed by one glyph byte:
				// Data_char[0] first, then Data_char[1], and so on. With Source_E "3", each row
				// carries three address and data pairs inside one control_bit window.
				if (intensity >= 1) {

					code += JaldeNor.code.CrLF + "ldi ac1," + (i + 1).ToString();
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

					// The label is shifted left because lpm takes a byte address in Z, while
					// program-memory labels count words.
					code += JaldeNor.code.CrLF + "ldi ZL, low(DBASCII << 1)";
					code += JaldeNor.code.CrLF + "ldi ZH, high(DBASCII << 1)";

					// The glyph offset is (character - 32) * 8 because each font entry is eight
					// bytes. For 'A' (65) it is 264, so ac2 gets LOW 8 and then HIGH 1, and
					// add/adc carry the sum into ZH.
					code += JaldeNor.code.CrLF + "ldi ac2,LOW(" + ((Data_char[0] - Offset) * 8).ToString() + ")";
					code += JaldeNor.code.CrLF + "add ZL,ac2";
					code += JaldeNor.code.CrLF + "ldi ac2,HIGH(" + ((Data_char[0] - Offset) * 8).ToString() + ")";
					// 8 = 8 byte each character
					code += JaldeNor.code.CrLF + "adc ZH,ac2";

					// Adding the row number picks one byte inside the glyph. For example, row 2 of
					// 'A' reads DBASCII byte 266.
					code += JaldeNor.code.CrLF + "adiw ZH:ZL," + (i).ToString();

					// lpm loads the row pattern from program memory into ac1. Every
					// Tulis_SPI_1Byte_ac1 call here follows a load of ac1, which carries the byte
					// to send.
					code += JaldeNor.code.CrLF + "lpm ac1,Z";
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

				}

				// Same sequence for Data_char[1]; it is emitted only when Source_E is 2 or more.
				if (intensity >= 2) {

					code += JaldeNor.code.CrLF + "ldi ac1," + (i + 1).ToString();
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

					code += JaldeNor.code.CrLF + "ldi ZL, low(DBASCII << 1)";
					code += JaldeNor.code.CrLF + "ldi ZH, high(DBASCII << 1)";

					code += JaldeNor.code.CrLF + "ldi ac2,LOW(" + ((Data_char[1] - Offset) * 8).ToString() + ")";
					code += JaldeNor.code.CrLF + "add ZL,ac2";
					code += JaldeNor.code.CrLF + "ldi ac2,HIGH(" + ((Data_char[1] - Offset) * 8).ToString() + ")";
					// 8 = 8 byte each character
					code += JaldeNor.code.CrLF + "adc ZH,ac2";

					code += JaldeNor.code.CrLF + "adiw ZH:ZL," + (i).ToString();

					code += JaldeNor.code.CrLF + "lpm ac1,Z";
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

				}

				// Third position, Data_char[2], emitted for Source_E of 3 or more.
				if (intensity >= 3) {

					code += JaldeNor.code.CrLF + "ldi ac1," + (i + 1).ToString();
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

					code += JaldeNor.code.CrLF + "ldi ZL, low(DBASCII << 1)";
					code += JaldeNor.code.CrLF + "ldi ZH, high(DBASCII << 1)";

					code += JaldeNor.code.CrLF + "ldi ac2,LOW(" + ((Data_char[2] - Offset) * 8).ToString() + ")";
					code += JaldeNor.code.CrLF + "add ZL,ac2";
					code += JaldeNor.code.CrLF + "ldi ac2,HIGH(" + ((Data_char[2] - Offset) * 8).ToString() + ")";
					// 8 = 8 byte each character
					code += JaldeNor.code.CrLF + "adc ZH,ac2";

					code += JaldeNor.code.CrLF + "adiw ZH:ZL," + (i).ToString();

					code += JaldeNor.code.CrLF + "lpm ac1,Z";
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

				}

				// Fourth position, Data_char[3], emitted for Source_E of 4 or more.
				if (intensity >= 4) {

					code += JaldeNor.code.CrLF + "ldi ac1," + (i + 1).ToString();
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

					code += JaldeNor.code.CrLF + "ldi ZL, low(DBASCII << 1)";
					code += JaldeNor.code.CrLF + "ldi ZH, high(DBASCII << 1)";

					code += JaldeNor.code.CrLF + "ldi ac2,LOW(" + ((Data_char[3] - Offset) * 8).ToString() + ")";
					code += JaldeNor.code.CrLF + "add ZL,ac2";
					code += JaldeNor.code.CrLF + "ldi ac2,HIGH(" + ((Data_char[3] - Offset) * 8).ToString() + ")";
					// 8 = 8 byte each character
					code += JaldeNor.code.CrLF + "adc ZH,ac2";

					code += JaldeNor.code.CrLF + "adiw ZH:ZL," + (i).ToString();

					code += JaldeNor.code.CrLF + "lpm ac1,Z";
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

				}

				// Fifth position, Data_char[4], emitted for Source_E of 5 or more.
				if (intensity >= 5) {

					code += JaldeNor.code.CrLF + "ldi ac1," + (i + 1).ToString();
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

					code += JaldeNor.code.CrLF + "ldi ZL, low(DBASCII << 1)";
					code += JaldeNor.code.CrLF + "ldi ZH, high(DBASCII << 1)";

					code += JaldeNor.code.CrLF + "ldi ac2,LOW(" + ((Data_char[4] - Offset) * 8).ToString() + ")";
					code += JaldeNor.code.CrLF + "add ZL,ac2";
					code += JaldeNor.code.CrLF + "ldi ac2,HIGH(" + ((Data_char[4] - Offset) * 8).ToString() + ")";
					// 8 = 8 byte each character
					code += JaldeNor.code.CrLF + "adc ZH,ac2";

					code += JaldeNor.code.CrLF + "adiw ZH:ZL," + (i).ToString();

					code += JaldeNor.code.CrLF + "lpm ac1,Z";
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

				}

				// Sixth position, Data_char[5], emitted for Source_E of 6 or more.
				if (intensity >= 6) {

					code += JaldeNor.code.CrLF + "ldi ac1," + (i + 1).ToString();
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

					code += JaldeNor.code.CrLF + "ldi ZL, low(DBASCII << 1)";
					code += JaldeNor.code.CrLF + "ldi ZH, high(DBASCII << 1)";

					code += JaldeNor.code.CrLF + "ldi ac2,LOW(" + ((Data_char[5] - Offset) * 8).ToString() + ")";
					code += JaldeNor.code.CrLF + "add ZL,ac2";
					code += JaldeNor.code.CrLF + "ldi ac2,HIGH(" + ((Data_char[5] - Offset) * 8).ToString() + ")";
					// 8 = 8 byte each character
					code += JaldeNor.code.CrLF + "adc ZH,ac2";

					code += JaldeNor.code.CrLF + "adiw ZH:ZL," + (i).ToString();

					code += JaldeNor.code.CrLF + "lpm ac1,Z";
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

				}

				// Seventh position, Data_char[6], emitted for Source_E of 7 or more.
				if (intensity >= 7) {

					code += JaldeNor.code.CrLF + "ldi ac1," + (i + 1).ToString();
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

					code += JaldeNor.code.CrLF + "ldi ZL, low(DBASCII << 1)";
					code += JaldeNor.code.CrLF + "ldi ZH, high(DBASCII << 1)";

					code += JaldeNor.code.CrLF + "ldi ac2,LOW(" + ((Data_char[6] - Offset) * 8).ToString() + ")";
					code += JaldeNor.code.CrLF + "add ZL,ac2";
					code += JaldeNor.code.CrLF + "ldi ac2,HIGH(" + ((Data_char[6] - Offset) * 8).ToString() + ")";
					// 8 = 8 byte each character
					code += JaldeNor.code.CrLF + "adc ZH,ac2";

					code += JaldeNor.code.CrLF + "adiw ZH:ZL," + (i).ToString();

					code += JaldeNor.code.CrLF + "lpm ac1,Z";
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

				}

				// Eighth position, Data_char[7], emitted only when Source_E is 8 or more.
				if (intensity >= 8) {

					code += JaldeNor.code.CrLF + "ldi ac1," + (i + 1).ToString();
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

					code += JaldeNor.code.CrLF + "ldi ZL, low(DBASCII << 1)";
					code += JaldeNor.code.CrLF + "ldi ZH, high(DBASCII << 1)";

					code += JaldeNor.code.CrLF + "ldi ac2,LOW(" + ((Data_char[7] - Offset) * 8).ToString() + ")";
					code += JaldeNor.code.CrLF + "add ZL,ac2";
					code += JaldeNor.code.CrLF + "ldi ac2,HIGH(" + ((Data_char[7] - Offset) * 8).ToString() + ")";
					// 8 = 8 byte each character
					code += JaldeNor.code.CrLF + "adc ZH,ac2";

					code += JaldeNor.code.CrLF + "adiw ZH:ZL," + (i).ToString();

					code += JaldeNor.code.CrLF + "lpm ac1,Z";
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

				}

				// The false call closes the window after all byte pairs of this row, so all of
				// them are part of a single transfer.
				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				// One Delay_SPI follows the closing pin call, and two more follow before the next
				// row's window opens.
				code += JaldeNor.code.CrLF + "call Delay_SPI";

				// more delay after loading data to the Max7219
				code += JaldeNor.code.CrLF + "call Delay_SPI";
				code += JaldeNor.code.CrLF + "call Delay_SPI";
			}

			// The component label is placed after everything generated for this row loop, marking
			// the end of the block.
			code += JaldeNor.code.CrLF + nama_komponen + ":";
			return code;
		}

		/// <summary>
		/// Generate code for LED Dot Matrix Control Max7219 (DOTSYM7219)
		/// showing symbol on Dot Matrix
		/// </summary>
		/// <param name="ax">DOTSYM7219</param>
		/// <param name="nama_komponen">local label di assembly</param>
		///<returns>macro code, function code, and stuff else code</returns>
		public static string DOTSYM7219(Ikomponen ax, string nama_komponen) {
			// Builds the same preamble as the string generator: a blank line, the Cek_Signal
			// output, and then the SPI setup.
			string code = JaldeNor.code.CrLF;           	//x blank line;

			var Obj = ax as DOTSYM7219;
			code += AVR_CODE.Cek_Signal(nama_komponen);

			// Same "port.pin" parsing of Source_A as the string generator; PortX and PinXn are
			// used only for control_bit.
			string[] Source = Obj.Source_A.Split('.');
			string PortX = Source[0];
			byte PinXn = byte.Parse(Source[1]);

			string Source_D = Obj.Source_D;
			string DORD = "|(1 << DORD)";                   //1 = LSB first, 0 = MSB first
			string MODE = "|(1 << CPOL)|(1 << CPHA)";
			string SPI2X_SPR10 = "|(0 << SPR1)|(1 << SPR0)";// 16MHz/16 = 1 MHz, kalkulasi SPI frequency = ( Fosc /  2*SPI2X_SPR10)


			// Same exact-match clock selection: unmatched Source_D text keeps divide-by-16.
			if (Source_D == "4") {
				SPI2X_SPR10 = "|(0 << SPR1)|(0 << SPR0)";           // 16Mz / 4 = 4 Mhz
			} else if (Source_D == "1") {
				SPI2X_SPR10 = "|(0 << SPR1)|(1 << SPR0)";           // 16Mz / 16 = 1 Mhz
			} else if (Source_D == "0.250") {
				SPI2X_SPR10 = "|(1 << SPR1)|(0 << SPR0)";           // 16Mz / 64 = 250 Khz
			} else if (Source_D == "0.125") {
				SPI2X_SPR10 = "|(1 << SPR1)|(1 << SPR0)";           // 16Mz / 128 = 125 Khz
			}
			bool PostionHigh = true;


			// The final SPCR value again selects SPI mode 0 with the most significant bit first.
			MODE = "|(0 << CPOL)|(0 << CPHA)";
			code += JaldeNor.code.CrLF + "cbi portb,1;";
			DORD = "|(0 << DORD)";
			code += JaldeNor.code.CrLF + "ldi ac1,(1 << SPE)" + DORD + "|(1 << MSTR)" + MODE + SPI2X_SPR10;
			code += JaldeNor.code.CrLF + "out SPCR,ac1";
			// transisi Timing diagram Max7219

			string[] data_string = Obj.Source_C.Split('.');
			byte[] symbol = new byte[8];
			byte buff = 0;
			// Source_C holds eight hexadecimal bytes separated by dots, one per row. For example,
			// "3C.42.81.81.81.81.42.3C" gives symbol[0] = 60 and symbol[2] = 129. Fewer than eight
			// parts throws IndexOutOfRangeException, and extra parts are ignored. A part above FF
			// makes byte.Parse throw OverflowException.
			for (int i = 0; i < 8; i++) {
				buff = byte.Parse(data_string[i], System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture);
				symbol[i] = buff;
			}

			// Any Source_E of 1 or more sends exactly one address and pattern pair per row. A
			// value of 0 or less emits only the control_bit calls and delays.
			int intensity = int.Parse(Obj.Source_E);

			//Pembentukan 16 bit data pada Max 7219
			for (int i = 0; i < 8; i++) {


				// Row i goes to digit register i + 1, so symbol[0] lands in register 1 and
				// symbol[7] in register 8.
				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				if (intensity >= 1) {

					code += JaldeNor.code.CrLF + "ldi ac1," + (i + 1).ToString();
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";

					// The pattern is written as a decimal immediate; for example, 0x3C becomes
					// "60".
					code += JaldeNor.code.CrLF + "ldi ac1, " + symbol[i].ToString();
					code += JaldeNor.code.CrLF + "call Tulis_SPI_1Byte_ac1";


				}

				// Closes the row's transfer window before the three delays.
				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";

				// more delay after loading data to the Max7219
				code += JaldeNor.code.CrLF + "call Delay_SPI";
				code += JaldeNor.code.CrLF + "call Delay_SPI";
			}

			// The label ends the generated symbol block.
			code += JaldeNor.code.CrLF + nama_komponen + ":";
			return code;
		}

		/// <summary>
		/// Generate code for 7 Segment 8 digit Control Max7219 (SEGMENT7219)
		/// showing number on 7 Segment
		/// </summary>
		/// <param name="ax">SEGMENT7219</param>
		/// <param name="nama_komponen">local label di assembly</param>
		///<returns>macro code, function code, and stuff else code</returns>
		public static string SEGMENT7219(Ikomponen ax, string nama_komponen) {
			// Builds the same preamble as the dot-matrix generators, followed by one of two paths:
			// a constant split into digits in C#, or code that reads the number from SRAM at run
			// time.
			string code = JaldeNor.code.CrLF;           	//x blank line;

			var Obj = ax as SEGMENT7219;
			code += AVR_CODE.Cek_Signal(nama_komponen);

			// Same "port.pin" split of Source_A, used only by the control_bit calls.
			string[] Source = Obj.Source_A.Split('.');
			string PortX = Source[0];
			byte PinXn = byte.Parse(Source[1]);

			string Source_D = Obj.Source_D;
			string DORD = "|(1 << DORD)";                   //1 = LSB first, 0 = MSB first
			string MODE = "|(1 << CPOL)|(1 << CPHA)";
			string SPI2X_SPR10 = "|(0 << SPR1)|(1 << SPR0)";// 16MHz/16 = 1 MHz, kalkulasi SPI frequency = ( Fosc /  2*SPI2X_SPR10)
			// Same clock selection by exact Source_D text, defaulting to divide-by-16.
			if (Source_D == "4") {
				SPI2X_SPR10 = "|(0 << SPR1)|(0 << SPR0)";           // 16Mz / 4 = 4 Mhz
			} else if (Source_D == "1") {
				SPI2X_SPR10 = "|(0 << SPR1)|(1 << SPR0)";           // 16Mz / 16 = 1 Mhz
			} else if (Source_D == "0.250") {
				SPI2X_SPR10 = "|(1 << SPR1)|(0 << SPR0)";           // 16Mz / 64 = 250 Khz
			} else if (Source_D == "0.125") {
				SPI2X_SPR10 = "|(1 << SPR1)|(1 << SPR0)";           // 16Mz / 128 = 125 Khz
			}
			bool PostionHigh = true;


			// SPCR again gets SPI mode 0, master, most significant bit first.
			MODE = "|(0 << CPOL)|(0 << CPHA)";
			code += JaldeNor.code.CrLF + "cbi portb,1;";
			DORD = "|(0 << DORD)";
			code += JaldeNor.code.CrLF + "ldi ac1,(1 << SPE)" + DORD + "|(1 << MSTR)" + MODE + SPI2X_SPR10;
			code += JaldeNor.code.CrLF + "out SPCR,ac1";
			// transisi Timing diagram Max7219

			if (Obj.Is_Source_C_Konstant) {

				// The constant path emits only immediates: the sign flag and digits are worked out
				// here, in C#.
				bool neg = false;

				int JmlDigit = 8;

				// A negative value is shown by its magnitude plus a minus sign. int.MinValue would
				// make Math.Abs throw OverflowException.
				int num = Obj.Konstanta_C;

				if (num < 0) {
					num = System.Math.Abs(num);
					neg = true;
				}

				// Digits are taken from the ten-millions place down. For 305, digit3 = 3, digit2 =
				// 0, digit1 = 5, and every higher digit is 0.
				int digit8 = num / 10000000;
				num -= (digit8 * 10000000);

				int digit7 = num / 1000000;
				num -= (digit7 * 1000000);

				int digit6 = num / 100000;
				num -= (digit6 * 100000);

				int digit5 = num / 10000;
				num -= (digit5 * 10000);

				int digit4 = num / 1000;
				num -= (digit4 * 1000);

				int digit3 = num / 100;
				num -= (digit3 * 100);

				int digit2 = num / 10;
				num -= (digit2 * 10);

				int digit1 = num; // the last whole number is the last digit


				// change to control signifikan digit

				if (digit8 == 0) {
					// Leading zeros become 15, which the MAX7219 Code B font shows blank, and each
					// one lowers JmlDigit. The nesting stops at the first non-zero digit from the
					// top, so inner zeros stay visible. digit1 is never blanked, so 0 displays as
					// "0". For 305, digits 8 to 4 are blanked and JmlDigit ends at 3.
					digit8 = 15;        // non display
					JmlDigit--;
					if (digit7 == 0) {
						digit7 = 15;        // non display
						JmlDigit--;
						if (digit6 == 0) {
							digit6 = 15;        // non display
							JmlDigit--;
							if (digit5 == 0) {
								digit5 = 15;        // non display
								JmlDigit--;
								if (digit4 == 0) {
									digit4 = 15;        // non display
									JmlDigit--;
									if (digit3 == 0) {
										digit3 = 15;        // non display
										JmlDigit--;
										if (digit2 == 0) {
											digit2 = 15;        // non display
											JmlDigit--;
										}
									}
								}
							}
						}
					}
				}

				num = Obj.Konstanta_C;

				// Each digit goes out as one two-byte write. The register number goes in
				// data_module1 and the value in data_module2, then Tulis_SPI_2Byte is called. The
				// write is bracketed by control_bit true and false and followed by Delay_SPI.
				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				// Register 1 gets digit1, the units digit; the following writes continue up to
				// register 8 with the ten-millions digit.
				code += JaldeNor.code.CrLF + "ldi ac1,1 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "ldi ac1, " + digit1.ToString();
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";


				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,2 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "ldi ac1, " + digit2.ToString();
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,3 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "ldi ac1, " + digit3.ToString();
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";


				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,4 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "ldi ac1, " + digit4.ToString();
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,5 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "ldi ac1, " + digit5.ToString();
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,6 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "ldi ac1, " + digit6.ToString();
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";


				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,7 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "ldi ac1, " + digit7.ToString();
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";


				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,8 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "ldi ac1, " + digit8.ToString();
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);
				// After the eight digits, the position just left of the highest shown digit is
				// written again. It gets 10, shown as '-', for a negative number, or 15, blank,
				// otherwise. For -42, JmlDigit is 2, so register 3, blanked above, now shows '-'.
				code += JaldeNor.code.CrLF + "ldi ac1," + (JmlDigit + 1).ToString();
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";

				if (neg) {
					code += JaldeNor.code.CrLF + "ldi ac1,10";
				} else {
					code += JaldeNor.code.CrLF + "ldi ac1,15";     // blank display
				}

				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";
				// more delay after loading data to the Max7219
				code += JaldeNor.code.CrLF + "call Delay_SPI";
			} else {

				// A Source_C starting with 'L' is read as four bytes into data_module1 to
				// data_module4, from Alamat_pada_SRAM_C + 3 down to + 0. Any other value is read
				// as two bytes and widened to four. An empty Source_C throws
				// IndexOutOfRangeException here.
				if (Obj.Source_C[0] == 'L') {
					code += AVR_CODE.Baca_SRAM_menuju_Register(Obj.Alamat_pada_SRAM_C + 3, JaldeNor.AVR_Reg.ac1);
					code += JaldeNor.code.CrLF + "sts data_module1, ac1";
					code += AVR_CODE.Baca_SRAM_menuju_Register(Obj.Alamat_pada_SRAM_C + 2, JaldeNor.AVR_Reg.ac1);
					code += JaldeNor.code.CrLF + "sts data_module2, ac1";
					code += AVR_CODE.Baca_SRAM_menuju_Register(Obj.Alamat_pada_SRAM_C + 1, JaldeNor.AVR_Reg.ac1);
					code += JaldeNor.code.CrLF + "sts data_module3, ac1";
					code += AVR_CODE.Baca_SRAM_menuju_Register(Obj.Alamat_pada_SRAM_C, JaldeNor.AVR_Reg.ac1);
					code += JaldeNor.code.CrLF + "sts data_module4, ac1";
				} else {
					// ax1 is the fill byte for data_module3 and data_module4 and starts at 0.
					code += JaldeNor.code.CrLF + "ldi ax1,0";
					code += AVR_CODE.Baca_SRAM_menuju_Register(Obj.Alamat_pada_SRAM_C + 1, JaldeNor.AVR_Reg.ac1);
					code += JaldeNor.code.CrLF + "sts data_module1, ac1";

					code += AVR_CODE.Baca_SRAM_menuju_Register(Obj.Alamat_pada_SRAM_C, JaldeNor.AVR_Reg.ac1);
					code += JaldeNor.code.CrLF + "sts data_module2, ac1";

					// sbrc skips the next load when bit 7 of ac1 is clear. ac1 still holds the
					// byte read from Alamat_pada_SRAM_C, so the fill becomes 0xff only when that
					// bit is set.
					code += JaldeNor.code.CrLF + "sbrc ac1,7";
					code += JaldeNor.code.CrLF + "ldi ax1,0xff";

					code += JaldeNor.code.CrLF + "sts data_module3, ax1";
					code += JaldeNor.code.CrLF + "sts data_module4, ax1";
				}

				// The code after this call uses three results. data_module16 is the number of
				// positions to keep. data_module15 is compared with 10. data_module5 to
				// data_module12 are the eight values for registers 1 to 8.
				code += JaldeNor.code.CrLF + "call Cacah_bilangan32";

				// ac3 is the run-time position counter from 0 to 7; brlo compares unsigned.
				code += JaldeNor.code.CrLF + "ldi ac3,0";                    // i = 0;

				code += JaldeNor.code.CrLF + nama_komponen + "kasih_minus:";

				code += JaldeNor.code.CrLF + "lds ac1,data_module16";
				code += JaldeNor.code.CrLF + "cp ac3,ac1";
				// Positions below the count in data_module16 jump straight to the increment and
				// keep their value.
				code += JaldeNor.code.CrLF + "brlo " + nama_komponen + "on_range";

				// Y = data_module5 + ac3, computed as a 16-bit address; reg_zero supplies the
				// carry into YH.
				code += JaldeNor.code.CrLF + "ldi YL, LOW(data_module5)";
				code += JaldeNor.code.CrLF + "ldi YH, HIGH(data_module5)";
				code += JaldeNor.code.CrLF + "add YL,ac3";
				code += JaldeNor.code.CrLF + "adc YH,reg_zero";     // add with carry

				// The replacement defaults to 15, shown blank.
				code += JaldeNor.code.CrLF + "ldi ac2,15";

				// aturan senskripsi nol
				code += JaldeNor.code.CrLF + "cp ac1,ac3";
				// Only the position equal to the count can get 10 ('-'), and only when
				// data_module15 is 10. For example, a count of 3 with data_module15 = 10 keeps
				// positions 0 to 2, puts 10 at position 3 and 15 at positions 4 to 7. A count of 8
				// or more leaves every position unchanged.
				code += JaldeNor.code.CrLF + "brne " + nama_komponen + "bukan_next1";

				code += JaldeNor.code.CrLF + "lds ac1,data_module15";
				code += JaldeNor.code.CrLF + "cpi ac1,10";
				code += JaldeNor.code.CrLF + "brne " + nama_komponen + "bukan_next1";

				code += JaldeNor.code.CrLF + "ldi ac2,10";                 // 10 => "-" ; Look up table digit 7 segment Max7219

				code += JaldeNor.code.CrLF + nama_komponen + "bukan_next1:";
				// st overwrites the value at this position through Y, so the register writes below
				// send the blanked or minus value.
				code += JaldeNor.code.CrLF + "st Y,ac2";

				code += JaldeNor.code.CrLF + nama_komponen + "on_range:";

				// Counting to 8 visits each of the eight positions exactly once.
				code += JaldeNor.code.CrLF + "inc ac3";
				code += JaldeNor.code.CrLF + "cpi ac3,8";
				code += JaldeNor.code.CrLF + "brlo " + nama_komponen + "kasih_minus";         // jump if condition no true

				// The eight writes follow the constant path's pattern but load values from SRAM:
				// register 1 gets data_module5 and register 8 gets data_module12.
				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,1 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "lds ac1,data_module5";
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,2 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "lds ac1,data_module6";
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";


				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,3 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "lds ac1,data_module7";
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,4 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "lds ac1,data_module8";
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,5 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "lds ac1,data_module9";
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,6 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "lds ac1,data_module10";
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";


				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,7 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "lds ac1,data_module11";
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";


				code += control_bit(Project.Hardware_Used, PortX, PinXn, PostionHigh);

				code += JaldeNor.code.CrLF + "ldi ac1,8 ";
				code += JaldeNor.code.CrLF + "sts data_module1,ac1";
				code += JaldeNor.code.CrLF + "lds ac1,data_module12";
				code += JaldeNor.code.CrLF + "sts data_module2,ac1";
				code += JaldeNor.code.CrLF + "call Tulis_SPI_2Byte";

				code += control_bit(Project.Hardware_Used, PortX, PinXn, !PostionHigh);

				code += JaldeNor.code.CrLF + "call Delay_SPI";
			}

			// The label closes the block for both the constant and SRAM paths.
			code += JaldeNor.code.CrLF + nama_komponen + ":";
			return code;
		}
	}
}
