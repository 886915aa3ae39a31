/*
 * Generates AVR assembly text for arithmetic and logic components. Each static method casts its
 * component to its own type and builds a string in a fixed order: it starts with the Cek_Signal
 * output for the component name, loads operands from constants or SRAM into the ax/ac register
 * groups, computes, stores the result back to SRAM, and ends with a label of that same name.
 * Arithmetic methods accept 32-bit ('L'-prefixed) or sign-extended 16-bit operands and call
 * assembly routines for multiply, divide and 16-bit narrowing. Bitwise methods work on 16-bit
 * words staged through the Variable_1a/1b/2a/2b SRAM cells. The two XOR-bit methods store nothing
 * and only clear line_energy. Each emitted block loads its own operands.
 */
using System.Windows;

namespace JaldeNor
{
    public partial class Arduino
    {
        #region Logic_Arus


        #endregion
        #region Elemen_Arus_Matematika
        /// <summary>
        /// Emits a 32-bit subtraction A − B. k must actually be a SUB; otherwise the cast yields
        /// null and the first property read throws. A is widened into ax1..ax4 and B into ac1..ac4,
        /// with ax1/ac1 as the least significant byte. The difference is written to C as 32 or 16
        /// bits depending on Source_C.
        /// </summary>
        public static string SUB(Ikomponen k, string nama_komponen)
        {
            // Kode starts with a line break so the emitted block begins on its own line when
            // appended after the previous component's output.
            string Kode = code.CrLF;
            SUB newk = k as SUB;
            int idxA = newk.Alamat_pada_SRAM_A;
            int idxB = newk.Alamat_pada_SRAM_B;
            int idxC = newk.Alamat_pada_SRAM_C;

            // The same nama_komponen is passed to Cek_Signal and emitted as the closing label
            // below, so the block is bracketed by that name. Duplicate names would produce
            // duplicate labels, which the assembler rejects.
            Kode += AVR_CODE.Cek_Signal(nama_komponen);

            //load variable in A
            if (newk.Is_Source_A_Konstant)
            {
                // LOW, BYTE2, BYTE3 and BYTE4 are assembler functions, so the constant's decimal
                // text is spliced in and split into bytes at assembly time. For -2 the four
                // registers receive 0xFE, 0xFF, 0xFF, 0xFF.
                Kode += code.CrLF + "ldi ax1,LOW(" + newk.Konstanta_A.ToString() + ")";
                Kode += code.CrLF + "ldi ax2,BYTE2(" + newk.Konstanta_A.ToString() + ")";
                Kode += code.CrLF + "ldi ax3,BYTE3(" + newk.Konstanta_A.ToString() + ")";
                Kode += code.CrLF + "ldi ax4,BYTE4(" + newk.Konstanta_A.ToString() + ")";
            }
            else if (newk.Source_A[0] == 'L')
            {
                // A Source_A beginning with 'L' marks a 32-bit slot stored most significant byte
                // first: address+3 holds the low byte (ax1) and address+0 the high byte (ax4).
                // Source_A must be non-empty here because its first character is indexed.
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 3), AVR_Reg.ax1);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 2), AVR_Reg.ax2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 1), AVR_Reg.ax3);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 0), AVR_Reg.ax4);
            }
            else
            {
                // Otherwise A is a 16-bit slot with the high byte at +0 and the low byte at +1.
                // ac1 is a scratch byte set to 0xFF when bit 7 of the high byte is set, then
                // copied into ax3 and ax4 to sign-extend; 0xFFF6 (-10) becomes 0xFFFFFFF6. ac1 is
                // free only because B is loaded afterwards and overwrites it, so A must be loaded
                // first.
                Kode += code.CrLF + "ldi ac1,0";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxA + 0), AVR_Reg.ax2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxA + 1), AVR_Reg.ax1);
                Kode += code.CrLF + "sbrc ax2,7";
                Kode += code.CrLF + "ldi ac1,0xff";
                Kode += code.CrLF + "mov ax3,ac1";
                Kode += code.CrLF + "mov ax4,ac1";
            }
            //load variabel in B
            if (newk.Is_Source_B_Konstant)
            {
                Kode += code.CrLF + "ldi ac1,LOW(" + newk.Konstanta_B.ToString() + ")";
                Kode += code.CrLF + "ldi ac2,BYTE2(" + newk.Konstanta_B.ToString() + ")";
                Kode += code.CrLF + "ldi ac3,BYTE3(" + newk.Konstanta_B.ToString() + ")";
                Kode += code.CrLF + "ldi ac4,BYTE4(" + newk.Konstanta_B.ToString() + ")";
            }
            else if (newk.Source_B[0] == 'L')
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 3), AVR_Reg.ac1);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 2), AVR_Reg.ac2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 1), AVR_Reg.ac3);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 0), AVR_Reg.ac4);
            }
            else
            {
                // B cannot use ac1 as scratch because ac1 receives B's low byte. Instead ac3 and
                // ac4 are cleared and each set by its own sbrc. sbrc skips only one instruction,
                // which is why the bit test is repeated.
                Kode += code.CrLF + "ldi ac3,0";
                Kode += code.CrLF + "ldi ac4,0";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxB + 0), AVR_Reg.ac2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxB + 1), AVR_Reg.ac1);
                Kode += code.CrLF + "sbrc ac2,7";
                Kode += code.CrLF + "ldi ac3,0xff";
                Kode += code.CrLF + "sbrc ac2,7";
                Kode += code.CrLF + "ldi ac4,0xff";
            }
            //Do Sub
            Kode += code.CrLF + "sub " + AVR_Reg.ax1 + "," + AVR_Reg.ac1;
            // sub on the low bytes, then sbc up the chain, carries each borrow into the next byte
            // and leaves a 32-bit difference in ax1..ax4. With A=5 and B=7 the result is
            // 0xFFFFFFFE, i.e. -2.
            Kode += code.CrLF + "sbc " + AVR_Reg.ax2 + "," + AVR_Reg.ac2;
            Kode += code.CrLF + "sbc " + AVR_Reg.ax3 + "," + AVR_Reg.ac3;
            Kode += code.CrLF + "sbc " + AVR_Reg.ax4 + "," + AVR_Reg.ac4;
            //Save To sram relay
            if (newk.Source_C[0] == 'L')
            {
                // The 32-bit result is written in the same byte order it was read: ax1 to +3 and
                // ax4 to +0.
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 3), AVR_Reg.ax1);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 2), AVR_Reg.ax2);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 1), AVR_Reg.ax3);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 0), AVR_Reg.ax4);
            }
            else
            {
                // For a 16-bit destination only ax1 and ax2 are stored, after
                // Pembatasan_signed16bit_ax has run on the ax registers. Whatever that routine
                // leaves in ax1/ax2 is the value written, and the upper result bytes are dropped.
                Kode += code.CrLF + "call Pembatasan_signed16bit_ax";

                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 1), AVR_Reg.ax1);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 0), AVR_Reg.ax2);
            }
            //Exit Output
            Kode += code.CrLF + nama_komponen + ":";
            return Kode;
        }
        /// <summary>
        /// Loads A into ax and B into ac exactly as SUB does, then rearranges registers and calls
        /// perkalian32s2. k must be a MUL.
        /// </summary>
        public static string MUL(Ikomponen k, string nama_komponen)
        {
            string Kode = code.CrLF;
            MUL newk = k as MUL;
            int idxA = newk.Alamat_pada_SRAM_A;
            int idxB = newk.Alamat_pada_SRAM_B;
            int idxC = newk.Alamat_pada_SRAM_C;

            Kode += AVR_CODE.Cek_Signal(nama_komponen);

            //load variable in A
            if (newk.Is_Source_A_Konstant)
            {
                Kode += code.CrLF + "ldi ax1,LOW(" + newk.Konstanta_A.ToString() + ")";
                Kode += code.CrLF + "ldi ax2,BYTE2(" + newk.Konstanta_A.ToString() + ")";
                Kode += code.CrLF + "ldi ax3,BYTE3(" + newk.Konstanta_A.ToString() + ")";
                Kode += code.CrLF + "ldi ax4,BYTE4(" + newk.Konstanta_A.ToString() + ")";
            }
            else if (newk.Source_A[0] == 'L')
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 3), AVR_Reg.ax1);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 2), AVR_Reg.ax2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 1), AVR_Reg.ax3);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 0), AVR_Reg.ax4);
            }
            else
            {
                Kode += code.CrLF + "ldi ac1,0";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxA + 0), AVR_Reg.ax2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxA + 1), AVR_Reg.ax1);
                Kode += code.CrLF + "sbrc ax2,7";
                Kode += code.CrLF + "ldi ac1,0xff";
                Kode += code.CrLF + "mov ax3,ac1";
                Kode += code.CrLF + "mov ax4,ac1";
            }
            //load variabel in B
            if (newk.Is_Source_B_Konstant)
            {
                Kode += code.CrLF + "ldi ac1,LOW(" + newk.Konstanta_B.ToString() + ")";
                Kode += code.CrLF + "ldi ac2,BYTE2(" + newk.Konstanta_B.ToString() + ")";
                Kode += code.CrLF + "ldi ac3,BYTE3(" + newk.Konstanta_B.ToString() + ")";
                Kode += code.CrLF + "ldi ac4,BYTE4(" + newk.Konstanta_B.ToString() + ")";
            }
            else if (newk.Source_B[0] == 'L')
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 3), AVR_Reg.ac1);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 2), AVR_Reg.ac2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 1), AVR_Reg.ac3);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 0), AVR_Reg.ac4);
            }
            else
            {
                Kode += code.CrLF + "ldi ac3,0";
                Kode += code.CrLF + "ldi ac4,0";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxB + 0), AVR_Reg.ac2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxB + 1), AVR_Reg.ac1);
                Kode += code.CrLF + "sbrc ac2,7";
                Kode += code.CrLF + "ldi ac3,0xff";
                Kode += code.CrLF + "sbrc ac2,7";
                Kode += code.CrLF + "ldi ac4,0xff";
            }
            //Do MUL
            Kode += code.CrLF + "mov " + AVR_Reg.ac3 + "," + AVR_Reg.ac1;
            // B's low word is moved into ac3:ac4 and A's low word into ac1:ac2. ac1/ac2 must be
            // copied out before they are overwritten, so the order of these moves matters. Only
            // the low 16 bits of each operand reach the routine, because B's sign-extension bytes
            // in ac3/ac4 are replaced here.
            Kode += code.CrLF + "mov " + AVR_Reg.ac4 + "," + AVR_Reg.ac2;
            Kode += code.CrLF + "mov " + AVR_Reg.ac1 + "," + AVR_Reg.ax1;
            Kode += code.CrLF + "mov " + AVR_Reg.ac2 + "," + AVR_Reg.ax2;
            // The stored product is read from ax1..ax4 after this call, so the routine's result
            // has to be there. For A=300 and B=-2 the words passed are 0x012C in ac1:ac2 and
            // 0xFFFE in ac3:ac4.
            Kode += code.CrLF + "call perkalian32s2";
            //Save To sram relay
            if (newk.Source_C[0] == 'L')
            {
                // Same two store paths as SUB: four bytes for an 'L' destination, otherwise the
                // narrowing call followed by two bytes.
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 3), AVR_Reg.ax1);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 2), AVR_Reg.ax2);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 1), AVR_Reg.ax3);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 0), AVR_Reg.ax4);
            }
            else
            {
                Kode += code.CrLF + "call Pembatasan_signed16bit_ax";

                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 1), AVR_Reg.ax1);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 0), AVR_Reg.ax2);
            }
            //Exit Output
            Kode += code.CrLF + nama_komponen + ":";
            return Kode;
        }
        /// <summary>
        /// Registers are swapped relative to SUB and MUL: A goes into ac1..ac4 and B into ax1..ax4
        /// before Pembagian32 is called. k must be a DIV.
        /// </summary>
        public static string DIV(Ikomponen k, string nama_komponen)
        {
            string Kode = code.CrLF;
            DIV newk = k as DIV;
            int idxA = newk.Alamat_pada_SRAM_A;
            int idxB = newk.Alamat_pada_SRAM_B;
            int idxC = newk.Alamat_pada_SRAM_C;

            Kode += AVR_CODE.Cek_Signal(nama_komponen);

            //load variable in A
            if (newk.Is_Source_A_Konstant)
            {
                Kode += code.CrLF + "ldi ac1,LOW(" + newk.Konstanta_A.ToString() + ")";
                Kode += code.CrLF + "ldi ac2,BYTE2(" + newk.Konstanta_A.ToString() + ")";
                Kode += code.CrLF + "ldi ac3,BYTE3(" + newk.Konstanta_A.ToString() + ")";
                Kode += code.CrLF + "ldi ac4,BYTE4(" + newk.Konstanta_A.ToString() + ")";
            }
            else if (newk.Source_A[0] == 'L')
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 3), AVR_Reg.ac1);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 2), AVR_Reg.ac2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 1), AVR_Reg.ac3);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 0), AVR_Reg.ac4);
            }
            else
            {
                // For a 16-bit A the scratch byte is ax1 rather than ac1, since ac now holds A.
                // ax1 is free because B is loaded into ax afterwards.
                Kode += code.CrLF + "ldi ax1,0";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxA + 0), AVR_Reg.ac2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxA + 1), AVR_Reg.ac1);
                Kode += code.CrLF + "sbrc ac2,7";
                Kode += code.CrLF + "ldi ax1,0xff";
                Kode += code.CrLF + "mov ac3,ax1";
                Kode += code.CrLF + "mov ac4,ax1";
            }
            //load variabel in B
            if (newk.Is_Source_B_Konstant)
            {
                Kode += code.CrLF + "ldi ax1,LOW(" + newk.Konstanta_B.ToString() + ")";
                Kode += code.CrLF + "ldi ax2,BYTE2(" + newk.Konstanta_B.ToString() + ")";
                Kode += code.CrLF + "ldi ax3,BYTE3(" + newk.Konstanta_B.ToString() + ")";
                Kode += code.CrLF + "ldi ax4,BYTE4(" + newk.Konstanta_B.ToString() + ")";
            }
            else if (newk.Source_B[0] == 'L')
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 3), AVR_Reg.ax1);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 2), AVR_Reg.ax2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 1), AVR_Reg.ax3);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 0), AVR_Reg.ax4);
            }
            else
            {
                // Sign extension of a 16-bit B mirrors SUB's B path, with two sbrc tests for the
                // two upper bytes.
                Kode += code.CrLF + "ldi ax3,0";
                Kode += code.CrLF + "ldi ax4,0";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxB + 0), AVR_Reg.ax2);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxB + 1), AVR_Reg.ax1);
                Kode += code.CrLF + "sbrc ax2,7";
                Kode += code.CrLF + "ldi ax3,0xff";
                Kode += code.CrLF + "sbrc ax2,7";
                Kode += code.CrLF + "ldi ax4,0xff";
            }
            //Run Divider
            Kode += code.CrLF + "call Pembagian32";
            // The result is taken from ac1..ac4 as Pembagian32 leaves them and copied into
            // ax1..ax4. This is needed because the store code below, including the narrowing call,
            // works on ax.
            Kode += code.CrLF + "mov " + AVR_Reg.ax1 + "," + AVR_Reg.ac1;
            Kode += code.CrLF + "mov " + AVR_Reg.ax2 + "," + AVR_Reg.ac2;
            Kode += code.CrLF + "mov " + AVR_Reg.ax3 + "," + AVR_Reg.ac3;
            Kode += code.CrLF + "mov " + AVR_Reg.ax4 + "," + AVR_Reg.ac4;
            //Save To sram relay
            if (newk.Source_C[0] == 'L')
            {
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 3), AVR_Reg.ax1);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 2), AVR_Reg.ax2);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 1), AVR_Reg.ax3);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 0), AVR_Reg.ax4);
            }
            else
            {
                Kode += code.CrLF + "call Pembatasan_signed16bit_ax";
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 1), AVR_Reg.ax1);
                Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxC + 0), AVR_Reg.ax2);
            }
            //Exit Output
            Kode += code.CrLF + nama_komponen + ":";
            return Kode;

        }
        /// <summary>
        /// Emits 16-bit two's-complement negation of A into the slot at B. Unlike SUB there is no
        /// 'L' case, so a non-constant A is always read as two bytes: high at +0, low at +1. k must
        /// be a NEG, and idxB is the destination.
        /// </summary>
        public static string NEG(Ikomponen k, string nama_komponen)
        {
            string Kode = code.CrLF;
            NEG newk = k as NEG;
            int idxA = newk.Alamat_pada_SRAM_A;
            int idxB = newk.Alamat_pada_SRAM_B;

            Kode += AVR_CODE.Cek_Signal(nama_komponen);
            //load variabel in A
            if (newk.Is_Source_A_Konstant)
                Kode += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, newk.Konstanta_A);
            else{
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxA + 1), AVR_Reg.ax1);
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(idxA + 0), AVR_Reg.ax2);
            }
            //NEG
            Kode += code.CrLF + "com " + AVR_Reg.ax1;
            Kode += code.CrLF + "com " + AVR_Reg.ax2;
            // com has inverted both bytes. Subtracting low(-1)=0xFF and high(-1)=0xFF with carry
            // then adds 1 across the word, since AVR has no add-immediate. The low subtraction
            // borrows unless the byte wraps to 0, and a borrow leaves the high byte unchanged.
            // Example: 5 = 0x0005 → 0xFFFA → 0xFFFB (-5); 0x8000 maps back to 0x8000.
            Kode += code.CrLF + "subi " + AVR_Reg.ax1 + ",low(-1)";
            Kode += code.CrLF + "sbci " + AVR_Reg.ax2 + ",high(-1)";
            //Store
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxB + 1), AVR_Reg.ax1);
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxB + 0), AVR_Reg.ax2);
            //Exit Output
            Kode += code.CrLF + nama_komponen + ":";
            return Kode;
        }
        /// <summary>
        /// Writes reg_zero into both bytes of the 16-bit slot at A. There is no load or arithmetic,
        /// only the signal check and two stores.
        /// </summary>
        public static string CLR(Ikomponen k, string nama_komponen)
        {
            string Kode = code.CrLF;
            CLR newk = k as CLR;
            int idxA = newk.Alamat_pada_SRAM_A;

            Kode += AVR_CODE.Cek_Signal(nama_komponen);
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxA + 1), AVR_Reg.reg_zero);
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(idxA + 0), AVR_Reg.reg_zero);
            Kode += code.CrLF + nama_komponen + ":";
            return Kode;
        }
        #endregion
        #region Elemen_Arus_Logika

        /// <summary>
        /// Bitwise AND of two 16-bit words. Each operand is parked in SRAM: A in Variable_1a/1b and
        /// B in Variable_2a/2b, with 'a' the low byte from +1 and 'b' the high byte from +0.
        /// Staging is needed because the SRAM path reads both bytes through ax1 and the B load
        /// reuses ax1/ax2. The cells are then reloaded into ax1..ax4 and combined.
        /// </summary>
        public static string AND(Ikomponen k, string nama_komponen)
        {
            string Kode = code.CrLF;
            AND newk = k as AND;
            Kode += AVR_CODE.Cek_Signal(nama_komponen);
            if (newk.Is_Source_A_Konstant)
            {
                Kode += AVR_CODE.LDI_Ushort(AVR_Reg.ax1, AVR_Reg.ax2, newk.Konstanta_A);
                Kode += code.CrLF + "sts Variable_1a, ax1";
                Kode += code.CrLF + "sts Variable_1b, ax2";
            }
            else
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 1), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_1a, ax1";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 0), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_1b, ax1";
            }
            if (newk.Is_Source_B_Konstant)
            {
                Kode += AVR_CODE.LDI_Ushort(AVR_Reg.ax1, AVR_Reg.ax2, newk.Konstanta_B);
                Kode += code.CrLF + "sts Variable_2a, ax1";
                Kode += code.CrLF + "sts Variable_2b, ax2";
            }
            else
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 1), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_2a, ax1";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 0), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_2b, ax1";
            }
            Kode += code.CrLF + "lds ax1, Variable_1a";
            Kode += code.CrLF + "lds ax2, Variable_1b";
            Kode += code.CrLF + "lds ax3, Variable_2a";
            Kode += code.CrLF + "lds ax4, Variable_2b";
            // ax3/ax4 end up holding the result. A=0x00F0 and B=0x0FFF give 0x00F0, stored low
            // byte at C+1 and high byte at C+0.
            Kode += code.CrLF + "and ax3,ax1";
            Kode += code.CrLF + "and ax4,ax2";
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(newk.Alamat_pada_SRAM_C + 1), AVR_Reg.ax3);
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(newk.Alamat_pada_SRAM_C + 0), AVR_Reg.ax4);

            Kode += code.CrLF + nama_komponen + ":";
            return Kode;
        }
        /// <summary>
        /// Same staging and byte order as AND, but combined with or; A=0x00F0 and B=0x0F00 give
        /// 0x0FF0.
        /// </summary>
        public static string OR(Ikomponen k, string nama_komponen)
        {
            string Kode = code.CrLF;
            OR newk = k as OR;
            Kode += AVR_CODE.Cek_Signal(nama_komponen);
            if (newk.Is_Source_A_Konstant)
            {
                Kode += AVR_CODE.LDI_Ushort(AVR_Reg.ax1, AVR_Reg.ax2, newk.Konstanta_A);
                Kode += code.CrLF + "sts Variable_1a, ax1";
                Kode += code.CrLF + "sts Variable_1b, ax2";
            }
            else
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 1), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_1a, ax1";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 0), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_1b, ax1";
            }
            if (newk.Is_Source_B_Konstant)
            {
                Kode += AVR_CODE.LDI_Ushort(AVR_Reg.ax1, AVR_Reg.ax2, newk.Konstanta_B);
                Kode += code.CrLF + "sts Variable_2a, ax1";
                Kode += code.CrLF + "sts Variable_2b, ax2";
            }
            else
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 1), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_2a, ax1";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 0), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_2b, ax1";
            }
            Kode += code.CrLF + "lds ax1, Variable_1a";
            Kode += code.CrLF + "lds ax2, Variable_1b";
            Kode += code.CrLF + "lds ax3, Variable_2a";
            Kode += code.CrLF + "lds ax4, Variable_2b";
            Kode += code.CrLF + "or ax3,ax1";
            Kode += code.CrLF + "or ax4,ax2";
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(newk.Alamat_pada_SRAM_C + 1), AVR_Reg.ax3);
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(newk.Alamat_pada_SRAM_C + 0), AVR_Reg.ax4);

            Kode += code.CrLF + nama_komponen + ":";
            return Kode;
        }
        /// <summary>
        /// Compares one bit from each of two SRAM bytes. It clears line_energy when the bits are
        /// equal and leaves it untouched when they differ; nothing is stored to SRAM.
        /// </summary>
        public static string XORBIT(Ikomponen k, string nama_komponen)
        {

            string Kode = code.CrLF;
            XORBIT newk = k as XORBIT;
            Kode += AVR_CODE.Cek_Signal(nama_komponen);

            // ax1 and ax2 start as 0xFF, and sbrs skips the clearing ldi when the tested bit is
            // set. Each therefore ends as 0xFF for a set bit and 0 for a clear one. sbrs takes bit
            // numbers 0 to 7, so each position indexes within the single byte read.
            Kode += code.CrLF + "ldi ax1, 0xff";
            Kode += code.CrLF + "ldi ax2, 0xff";
            Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)newk.Alamat_pada_SRAM_A, "ac1");
            Kode += code.CrLF + "sbrs ac1," + newk.Bit_posisiA.ToString();
            Kode += code.CrLF + "ldi ax1, 0";

            Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)newk.Alamat_pada_SRAM_B, "ac1");
            Kode += code.CrLF + "sbrs ac1," + newk.Bit_posisiB.ToString();
            Kode += code.CrLF + "ldi ax2, 0";

            // eor gives 0xFF only when the two bits differ, and its bit 0 decides whether the
            // clearing ldi is skipped. If both bits are set, 0xFF ^ 0xFF = 0, so line_energy is
            // cleared.
            Kode += code.CrLF + "eor ax1, ax2";
            Kode += code.CrLF + "sbrs ax1,0";
            Kode += code.CrLF + "ldi line_energy, 0";

            Kode += code.CrLF + nama_komponen + ":";
            return Kode;
        }
        /// <summary>
        /// Computes the parity of Konstanta_B+1 consecutive bits starting at Bit_posisiA. Bits 0–7
        /// come from the byte at A and bits 8–15 from the byte at A+1. line_energy is cleared when
        /// the number of set bits is even.
        /// </summary>
        public static string XORBITN(Ikomponen k, string nama_komponen)
        {
            string Kode = code.CrLF;
            XORBITN newk = k as XORBITN;
            Kode += AVR_CODE.Cek_Signal(nama_komponen);

            // ax2 accumulates the parity as either 0 or 0xFF, starting from 0.
            Kode += code.CrLF + "ldi ax2, 0";
            Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)newk.Alamat_pada_SRAM_A, "ac1");
            Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 1), "ac2");

            byte BIT_END = (byte)(newk.Bit_posisiA + newk.Konstanta_B);
            // The loop runs in C#, so one four-instruction block is emitted per bit and the
            // generated code grows with the width. Bit_posisiA=6 and Konstanta_B=3 give BIT_END=9:
            // ac1 bits 6 and 7, then ac2 bits 0 and 1. If three of those are set, ax2 ends as 0xFF
            // and line_energy is kept.
            for (byte BIT_START = newk.Bit_posisiA; BIT_START <= BIT_END; BIT_START++)
            {
                if (BIT_START < 8)
                {
                    Kode += code.CrLF + "ldi ax1, 0xff";
                    Kode += code.CrLF + "sbrs ac1," + BIT_START.ToString();
                    Kode += code.CrLF + "ldi ax1, 0";
                    Kode += code.CrLF + "eor ax2, ax1";
                }
                else
                {
                    //ac2
                    byte lebih = (byte)(BIT_START - 8);
                    // Positions 8 and above are rebased to bit numbers within ac2, the byte read
                    // from A+1.
                    Kode += code.CrLF + "ldi ax1, 0xff";
                    Kode += code.CrLF + "sbrs ac2," + lebih.ToString();
                    Kode += code.CrLF + "ldi ax1, 0";
                    Kode += code.CrLF + "eor ax2, ax1";
                }
            }
            // Bit 0 of the accumulator is 1 only after an odd number of set bits. An even count,
            // including zero, falls through to clear line_energy.
            Kode += code.CrLF + "sbrs ax2,0";
            Kode += code.CrLF + "ldi line_energy, 0";

            Kode += code.CrLF + nama_komponen + ":";
            return Kode;

        }
        /// <summary>
        /// Same staging and byte order as AND, combined with eor; A=0x00FF and B=0x0F0F give
        /// 0x0FF0.
        /// </summary>
        public static string XOR(Ikomponen k, string nama_komponen)
        {
            string Kode = code.CrLF;
            XOR newk = k as XOR;
            Kode += AVR_CODE.Cek_Signal(nama_komponen);
            if (newk.Is_Source_A_Konstant)
            {
                Kode += AVR_CODE.LDI_Ushort(AVR_Reg.ax1, AVR_Reg.ax2, newk.Konstanta_A);
                Kode += code.CrLF + "sts Variable_1a, ax1";
                Kode += code.CrLF + "sts Variable_1b, ax2";
            }
            else
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 1), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_1a, ax1";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 0), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_1b, ax1";
            }
            if (newk.Is_Source_B_Konstant)
            {
                Kode += AVR_CODE.LDI_Ushort(AVR_Reg.ax1, AVR_Reg.ax2, newk.Konstanta_B);
                Kode += code.CrLF + "sts Variable_2a, ax1";
                Kode += code.CrLF + "sts Variable_2b, ax2";
            }
            else
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 1), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_2a, ax1";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_B + 0), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_2b, ax1";
            }
            Kode += code.CrLF + "lds ax1, Variable_1a";
            Kode += code.CrLF + "lds ax2, Variable_1b";
            Kode += code.CrLF + "lds ax3, Variable_2a";
            Kode += code.CrLF + "lds ax4, Variable_2b";
            Kode += code.CrLF + "eor ax3,ax1";
            Kode += code.CrLF + "eor ax4,ax2";
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(newk.Alamat_pada_SRAM_C + 1), AVR_Reg.ax3);
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(newk.Alamat_pada_SRAM_C + 0), AVR_Reg.ax4);

            Kode += code.CrLF + nama_komponen + ":";
            return Kode;
        }
        /// <summary>
        /// Bitwise complement of the 16-bit word A, written to the slot at B. A is staged through
        /// Variable_1a/1b like the operands of the binary operations.
        /// </summary>
        public static string NOT(Ikomponen k, string nama_komponen)
        {
            string Kode = code.CrLF;
            NOT newk = k as NOT;
            Kode += AVR_CODE.Cek_Signal(nama_komponen);
            if (newk.Is_Source_A_Konstant)
            {
                Kode += AVR_CODE.LDI_Ushort(AVR_Reg.ax1, AVR_Reg.ax2, newk.Konstanta_A);
                Kode += code.CrLF + "sts Variable_1a, ax1";
                Kode += code.CrLF + "sts Variable_1b, ax2";
            }
            else
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 1), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_1a, ax1";
                Kode += AVR_CODE.Baca_SRAM_menuju_Register((ushort)(newk.Alamat_pada_SRAM_A + 0), AVR_Reg.ax1);
                Kode += code.CrLF + "sts Variable_1b, ax1";
            }
            Kode += code.CrLF + "lds ax1, Variable_1a";
            Kode += code.CrLF + "lds ax2, Variable_1b";
            // COM inverts each byte, so 0x00FF becomes 0xFF00. The low byte is stored at B+1 and
            // the high byte at B+0.
            Kode += code.CrLF + "COM ax1";
            Kode += code.CrLF + "COM ax2";
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(newk.Alamat_pada_SRAM_B + 1), AVR_Reg.ax1);
            Kode += AVR_CODE.Tulis_SRAM_memakai_Register((ushort)(newk.Alamat_pada_SRAM_B + 0), AVR_Reg.ax2);

            Kode += code.CrLF + nama_komponen + ":";
            return Kode;
        }
        #endregion
    }
}
