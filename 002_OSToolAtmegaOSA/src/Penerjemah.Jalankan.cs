/*
 * Encodes a list of parsed assembly lines into machine words written as hex text, one line at a
 * time in list order. For each non-empty line it picks a branch by the line's Instruksi and passes
 * the operand text to a Cek_ checker. The checker returns a tuple holding an error message and up
 * to two integers, and the branch then either builds the word from a fixed base plus operand
 * fields or records the error. Results land in three places: the line's own HexCode,
 * JumlahByteHexCode and Error_value, the static ValidInstruction list, and the Daftar_Error stack.
 * Branch offsets read each line's ProgramCounter and LineNumber, which this method never sets, so
 * they must hold their final values before it runs.
 */
using System;
using System.Collections.Generic;

namespace OSTool.Atmega.OSA
{
    public partial class Penerjemah
    {
        /// <summary>
        /// Fungsi penerjemah assembler menjadi hex, 
        /// Hex nya di simpan ke List_asm (list program asembli)
        /// </summary>
        /// <param name="List_asm">Daftar Program Asembly</param>
        public static Boolean Jalankan(ref List<AsmBaris> List_asm)
        {
            // This walks every line once. Each recognised instruction gets its text into HexCode,
            // its byte count into JumlahByteHexCode, and its words appended to ValidInstruction.
            // The flag starts false and is only ever set to true, so one failing line anywhere
            // makes the result true while later lines are still translated. A line that fails
            // keeps whatever HexCode it had before.
            Boolean asm_error = false;
            // Properties of aa are assigned inside foreach, which the language only allows when
            // AsmBaris is a reference type. So every change lands on the element stored in
            // List_asm, and no list entry is replaced.
            foreach (var aa in List_asm)
            {
                // A line with empty Text gets no code, no byte count and no error entry.
                if (aa.Text != String.Empty)
                {
                    // Every operand checker in the branches below reads this same text.
                    string data = aa.Data_kedua_tanpa_spasi;
                    // A line whose Instruksi is LAIN is passed over with no code and no error.
                    if (aa.Instruksi != INSTRUKSI.LAIN)
                    {
                        #region Code Instruksi

                        // Each branch below follows the same order: check the operands, report and
                        // stop on error text, otherwise build the word, swap its bytes, and store
                        // it in both the line and ValidInstruction.
                        if (aa.Instruksi == INSTRUKSI.ADD)
                        {
                            // Cek_Rd_Rr is shared with ADC and AND. Its tuple carries a message
                            // string first and two integers after it, which this branch reads as
                            // the destination and source register.
                            var ada = Cek_Rd_Rr(data);
                            // A non-empty first tuple item is the checker's error message. Item2
                            // and Item3 are read only when it is empty.
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                // Error_value keeps the message on the line object, which is the
                                // element held in the caller's list. A failing line can therefore
                                // be found by scanning the list as well as through Daftar_Error.
                                aa.Error_value = ada.Item1;
                                // An error entry reads "LineNumber: MNEMONIC  message", with two
                                // spaces before the message. Some branches print INSTRUKSI.X and
                                // others aa.Instruksi. Inside a branch both name the same value,
                                // because the branch was chosen by that equality.
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.ADD + "  " + ada.Item1);
                            }
                            else
                            {
                                // D and R are used exactly as the checker returns them. destRindex
                                // and srcRindex each receive the span 0..31, the full register set
                                // this form passes on.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // 3072 is 0x0C00. The two register fields are ORed on top of it.
                                int hex = 3072 | destRindex(D, 0, 31) | srcRindex(R, 0, 31);
                                // The "X4" format pads to at least four uppercase hex digits, so
                                // 0x0C00 becomes "0C00" and not "C00".
                                var hasil2 = hex.ToString("X4");
                                // The two hex characters of each byte are swapped so the low byte
                                // is written first. For example, 0x0C12 formats as "0C12" and is
                                // stored as "120C". Only the first four characters are read. A
                                // word above 0xFFFF, or a negative int (which formats as eight
                                // digits), would therefore lose digits, so every computed word has
                                // to stay within 0..0xFFFF.
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                // A single 16-bit word is two bytes.
                                aa.JumlahByteHexCode = 2;
                                // ValidInstruction receives one entry per 16-bit word, in the
                                // order the lines appear. This method only appends to it and never
                                // clears it.
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.ADC)
                        {
                            // ADC and ADD share the same checker, so operand text accepted by one
                            // is accepted by the other. Only the base word differs.
                            var ada = Cek_Rd_Rr(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.ADC + "  " + ada.Item1);
                            }
                            else
                            {
                                // As in ADD, D goes only to destRindex and R only to srcRindex,
                                // both with the span 0..31.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // 7168 is 0x1C00, which differs from ADD's 0x0C00 only in bit 12.
                                int hex = 7168 | destRindex(D, 0, 31) | srcRindex(R, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                // HexCode, JumlahByteHexCode and ValidInstruction are written
                                // together on the success path. This keeps them in step: four hex
                                // characters, two bytes and one ValidInstruction entry.
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.ADIW)
                        {
                            // Item2 is the lower register of the pair and Item3 is the constant.
                            var ada = Cek_Rd_Rd_K(data);
                            // Cek_Rd_Rd_K is shared with SBIW, so both accept the same
                            // register-pair and constant text.
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.ADIW + "  " + ada.Item1);
                            }
                            else
                            {
                                // For D = 30 the steps below give rr = (30 - 24) / 2 = 3, so bits
                                // 4..5 become 0x30 and the word starts from 0x9630.
                                int D = ada.Item2;
                                int K = ada.Item3;
                                // This is base 0x9600. SBIW further down uses 0x9700, so bit 8
                                // alone separates the two.
                                int hex = 0b1001_0110_0000_0000;
                                int rr = D;
                                // This maps the accepted pair starts 24, 26, 28 and 30 to 0, 1, 2
                                // and 3. Integer division truncates toward zero, so an odd D such
                                // as 27 gives the same 1 as 26. The & 0b11 on the next line keeps
                                // only the low two bits of whatever results.
                                rr = (rr - 24) / 2;
                                // Two bits at 4..5 select one of the four pairs.
                                hex = hex | ((rr & 0b11) << 4);
                                // The limits 0..63 match the six bits that the next step spreads
                                // over bits 0..3 and 6..7.
                                int kk = constValue(K, 0, 63);
                                // Bits 4..5 of the constant move to bits 6..7, and the low nibble
                                // stays in 0..3. For K = 63 the result is 0xC0 | 0x0F = 0xCF, so
                                // ADIW with D = 26 gives 0x9600 | 0x10 | 0xCF = 0x96DF, stored as
                                // "DF96".
                                hex = hex | ((kk & 0b11_0000) << 2) | (kk & 0b1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.AND)
                        {
                            // AND reads its two registers through the same Cek_Rd_Rr used by ADD
                            // and ADC.
                            var ada = Cek_Rd_Rr(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.AND + "  " + ada.Item1);
                            }
                            else
                            {
                                // D is used only in the destination field and R only in the source
                                // field.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // 8192 is 0x2000. TST further down uses the same base with one
                                // register given twice.
                                int hex = 8192 | destRindex(D, 0, 31) | srcRindex(R, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.ANDI)
                        {
                            // Cek_Rd1631_K0255 also serves CBR, CPI, LDI, ORI, SBCI, SBR and SUBI,
                            // so all eight accept the same register and constant text.
                            var ada = Cek_Rd1631_K0255(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.ANDI + "  " + ada.Item1);
                            }
                            else
                            {
                                // destRindex receives d with the span 16..31. That is sixteen
                                // registers, which is why four bits of the register field are
                                // enough in the steps below.
                                int d = ada.Item2;
                                int K = ada.Item3;
                                // This is base 0x7000, which CBR shares.
                                int hex = 0b0111_0000_0000_0000;
                                // The mask keeps only bits 4..7 of the register field, so four
                                // bits select the register.
                                hex = hex | (destRindex(d, 16, 31) & 0b1111_0000);
                                // The 8-bit constant is split: its high nibble moves to bits 8..11
                                // and its low nibble stays in 0..3. For K = 0xA5 the fields are
                                // 0x0A00 | 0x5 = 0x0A05.
                                hex = hex | (((K & 0b1111_0000) << 4) | (K & 0b0000_1111));
                                hex = hex | (((K & 0b1111_0000) << 4) | (K & 0b0000_1111));
                                // The masks 0xF0 and 0x0F use only bits 0..7 of K, so bits of K
                                // above 7 never reach the word.
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.ASR)
                        {
                            // Cek_Rd reads one register and is used only by ASR here. The other
                            // single-register forms use Cek_Rd031, and both return the register in
                            // Item2.
                            var ada = Cek_Rd(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.ASR + "  " + ada.Item1);
                            }
                            else
                            {
                                // Only Item2 is read. The word is the group base plus the
                                // destination field.
                                int D = ada.Item2;
                                // 0x9405 belongs to the 0x94xx single-register group. COM (0), NEG
                                // (1), SWAP (2), INC (3), ASR (5), LSR (6), ROR (7) and DEC (0xA)
                                // differ here only in the low nibble.
                                int hex = 0b1001_0100_0000_0101 | destRindex(D, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BCLR)
                        {
                            // BCLR reads its bit number through the general constant checker
                            // Cek_K, so the branch adds its own 0..7 test before encoding.
                            var ada = Cek_K(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.BCLR + "  " + ada.Item1);
                            }
                            else
                            {
                                // The bit number gets its own 0..7 check in this branch. A value
                                // outside that range is reported with the message below and
                                // produces no code.
                                int K = ada.Item3;
                                // For K = 8 the test fails and the line gets the range message.
                                // For K = 0 it passes and gives 0x9488, stored as "8894".
                                if (K < 0 || K > 7)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (0 s/d 7)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.BCLR + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // 0x9488 differs from BSET's 0x9408 only in bit 7, which
                                    // decides clear versus set.
                                    int hex2 = 0b1001_0100_1000_1000;
                                    // K has already passed the 0..7 test, so constValue receives a
                                    // value inside the same limits it is given.
                                    var kk = constValue(K, 0, 7);
                                    // The bit number goes to bits 4..6. K = 7 gives 0x94F8, stored
                                    // as "F894". The & 0b111 keeps it from reaching bit 7.
                                    hex2 = hex2 | (((kk & 0b111) << 4));
                                    var hasil2 = hex2.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BLD)
                        {
                            // Cek_Rd031_b07 serves BLD, BST, SBRC and SBRS. Item2 is the register
                            // and Item3 is the bit number.
                            var ada = Cek_Rd031_b07(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.BLD + "  " + ada.Item1);
                            }
                            else
                            {
                                // With b = 7 the low three bits are 0b111, so the word is 0xF807
                                // plus the register field.
                                int D = ada.Item2;
                                int b = ada.Item3;
                                // Base 0xF800 with the bit number in 0..2. The & 0b111 keeps it
                                // within three bits. BST is 0xFA00, SBRC is 0xFC00 and SBRS is
                                // 0xFE00, so bits 9 and 10 tell these four apart.
                                int hex = 0b1111_1000_0000_0000 | destRindex(D, 0, 31) | (constValue(b, 0, 7) & 0b111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRBC)
                        {
                            // For this checker Item2 is the status bit and Item3 is the label's
                            // address.
                            var ada = Cek_b07_Label(data);
                            // A message here means the bit or the label text was not accepted. No
                            // offset is computed in that case, and the line keeps no code.
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.BRBC + "  " + ada.Item1);
                            }
                            else
                            {
                                // b goes straight to constValue with 0..7 on the encoding line and
                                // fills only bits 0..2.
                                int b = ada.Item2;
                                // The offset is counted from the word after this instruction, so a
                                // label on the next word gives 0. For example, a branch at
                                // ProgramCounter 10 to a label at 5 gives R = 5 - 10 - 1 = -6, and
                                // a label at 11 gives 0.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                // A 7-bit signed field holds -64..63. Anything outside is
                                // reported, and no word is produced for the line.
                                if (R < -64 || R > 63)
                                {
                                    // The range message replaces any earlier Error_value on this
                                    // line. The entry names the mnemonic through INSTRUKSI.BRBC.
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.BRBC + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // 0xF400 is the branch-if-clear form. The status bit number
                                    // fills bits 0..2.
                                    int hex = 0b1111_0100_0000_0000 | constValue(b, 0, 7);
                                    // The offset field starts at bit 3, so seven bits occupy 3..9.
                                    // This leaves 0..2 for the status bit and bit 10 for set
                                    // versus clear.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRBS)
                        {
                            // BRBS shares Cek_b07_Label with BRBC, so the two accept the same
                            // operand text. They differ only in the base word.
                            var ada = Cek_b07_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.BRBS + "  " + ada.Item1);
                            }
                            else
                            {
                                int b = ada.Item2;
                                // The offset is computed exactly as in BRBC.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                // A branch at ProgramCounter 100 to a label at 164 gives R = 63
                                // and is accepted. A label at 165 gives 64 and is rejected.
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.BRBS + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // 0xF000 is the branch-if-set form. It differs from BRBC only
                                    // in bit 10, which is 0 here.
                                    int hex = 0b1111_0000_0000_0000 | constValue(b, 0, 7);
                                    // With b = 2 the word is 0xF002 before the offset bits are
                                    // ORed in.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRCC)
                        {
                            // Cek_Label gives the label address in Item3. Item2 is not read in
                            // these branches.
                            var ada = Cek_Label(data);
                            // A label that Cek_Label cannot supply is reported here. No offset is
                            // computed for the line.
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The offset is relative to the next word, as in BRBC. Each
                                // conditional branch below repeats this computation and the
                                // -64..63 check.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                // A branch at 100 to a label at 37 gives R = 37 - 100 - 1 = -64,
                                // the lowest accepted value. A label at 36 gives -65 and is
                                // rejected.
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBC with status bit 0. The word is identical to
                                    // BRSH's.
                                    int hex = 0b1111_0100_0000_0000 | constValue(0, 0, 7);
                                    // Before the offset is added, the word is 0xF400.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRCS)
                        {
                            // BRCS uses the same Cek_Label path as every conditional branch,
                            // reading only Item1 and Item3.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch that targets its own address gives R = -1. For example,
                                // a label at 20 with ProgramCounter 20 gives 20 - 20 - 1.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBS with status bit 0. The word is identical to
                                    // BRLO's.
                                    int hex = 0b1111_0000_0000_0000 | constValue(0, 0, 7);
                                    // Before the offset is added, the word is 0xF000.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BREAK)
                        {
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // A literal goes into HexCode and ValidInstruction unchanged,
                                // without the byte swap applied to computed words, so it is
                                // written low byte first (0x9598 as "9895").
                                string hexIns = "9895";
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BREQ)
                        {
                            // BREQ reads the label address from Item3. Item2 is ignored.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A label two words ahead, at ProgramCounter + 2, gives R = 1.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBS with status bit 1.
                                    int hex = 0b1111_0000_0000_0000 | constValue(0b001, 0, 7);
                                    // Before the offset is added, the word is 0xF001.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRGE)
                        {
                            // BRGE reads only Item1 and Item3 of the Cek_Label result.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 50 to a label at 114 gives R = 63, the highest
                                // accepted value.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBC with status bit 4. BRLT pairs with it as BRBS
                                    // 4.
                                    int hex = 0b1111_0100_0000_0000 | constValue(0b100, 0, 7);
                                    // Before the offset is added, the word is 0xF404.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRHC)
                        {
                            // BRHC reports a checker message under aa.Instruksi, the same name the
                            // branch was chosen by.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 10 to a label at 11 gives R = 0, meaning no jump
                                // beyond the next word.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBC with status bit 5. BRHS pairs with it as BRBS
                                    // 5.
                                    int hex = 0b1111_0100_0000_0000 | constValue(0b101, 0, 7);
                                    // Before the offset is added, the word is 0xF405.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRHS)
                        {
                            // BRHS follows the same check, offset and range steps as BRHC and
                            // differs only in the base.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // For a branch at 200 to a label at 190, R = 190 - 200 - 1 = -11.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBS with status bit 5, the set counterpart of BRHC.
                                    int hex = 0b1111_0000_0000_0000 | constValue(0b101, 0, 7);
                                    // Before the offset is added, the word is 0xF005.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRID)
                        {
                            // BRID takes a single label operand through Cek_Label.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The -64..63 test below must pass before constValue and fitTwoC
                                // are called with those limits.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBC with status bit 7. BRIE pairs with it as BRBS
                                    // 7.
                                    int hex = 0b1111_0100_0000_0000 | constValue(0b111, 0, 7);
                                    // Before the offset is added, the word is 0xF407.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRIE)
                        {
                            // BRIE takes a single label operand through Cek_Label.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 0 to a label at 64 gives R = 63 and is accepted. A
                                // label at 65 would give 64 and be rejected.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBS with status bit 7.
                                    int hex = 0b1111_0000_0000_0000 | constValue(0b111, 0, 7);
                                    // Before the offset is added, the word is 0xF007.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRLO)
                        {
                            // BRLO uses the same Cek_Label check as the other conditional
                            // branches.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 30 to a label at 25 gives R = 25 - 30 - 1 = -6.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBS with status bit 0, the same word as BRCS.
                                    int hex = 0b1111_0000_0000_0000 | constValue(0b000, 0, 7);
                                    // Before the offset is added, the word is 0xF000, identical to
                                    // BRCS, so the two names produce the same code for the same
                                    // target.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRLT)
                        {
                            // BRLT uses the same Cek_Label check as the other conditional
                            // branches.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 5 to a label at 70 gives R = 64, which falls outside
                                // the range and is reported.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBS with status bit 4, the set counterpart of BRGE.
                                    int hex = 0b1111_0000_0000_0000 | constValue(0b100, 0, 7);
                                    // Before the offset is added, the word is 0xF004.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRMI)
                        {
                            // BRMI uses the same Cek_Label check as the other conditional
                            // branches.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 64 to a label at 0 gives R = 0 - 64 - 1 = -65, which
                                // is rejected.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBS with status bit 2. BRPL pairs with it as BRBC
                                    // 2.
                                    int hex = 0b1111_0000_0000_0000 | constValue(0b010, 0, 7);
                                    // Before the offset is added, the word is 0xF002.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRNE)
                        {
                            // BRNE uses the same Cek_Label check as the other conditional
                            // branches.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 12 to a label at 40 gives R = 27.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBC with status bit 1, the clear counterpart of
                                    // BREQ.
                                    int hex = 0b1111_0100_0000_0000 | constValue(0b001, 0, 7);
                                    // Before the offset is added, the word is 0xF401.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRPL)
                        {
                            // BRPL uses the same Cek_Label check as the other conditional
                            // branches.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 8 to a label at 8 gives R = -1.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBC with status bit 2.
                                    int hex = 0b1111_0100_0000_0000 | constValue(0b010, 0, 7);
                                    // Before the offset is added, the word is 0xF402.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRSH)
                        {
                            // BRSH uses the same Cek_Label check as the other conditional
                            // branches.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 90 to a label at 100 gives R = 9.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBC with status bit 0, the same word as BRCC.
                                    int hex = 0b1111_0100_0000_0000 | constValue(0, 0, 7);
                                    // Before the offset is added, the word is 0xF400, identical to
                                    // BRCC.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRTC)
                        {
                            // BRTC uses the same Cek_Label check as the other conditional
                            // branches.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 300 to a label at 237 gives R = -64, the lowest
                                // accepted value.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBC with status bit 6. BRTS pairs with it as BRBS
                                    // 6.
                                    int hex = 0b1111_0100_0000_0000 | constValue(0b110, 0, 7);
                                    // Before the offset is added, the word is 0xF406.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRTS)
                        {
                            // BRTS uses the same Cek_Label check as the other conditional
                            // branches.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 15 to a label at 17 gives R = 1.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBS with status bit 6.
                                    int hex = 0b1111_0000_0000_0000 | constValue(0b110, 0, 7);
                                    // Before the offset is added, the word is 0xF006.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRVC)
                        {
                            // BRVC uses the same Cek_Label check as the other conditional
                            // branches.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 1000 to a label at 1063 gives R = 62.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBC with status bit 3. BRVS pairs with it as BRBS
                                    // 3.
                                    int hex = 0b1111_0100_0000_0000 | constValue(0b011, 0, 7);
                                    // Before the offset is added, the word is 0xF403.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BRVS)
                        {
                            // BRVS uses the same Cek_Label check as the other conditional
                            // branches.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A branch at 70 to a label at 4 gives R = 4 - 70 - 1 = -67, which
                                // is rejected with the range message.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                if (R < -64 || R > 63)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-64 s/d +63)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // This is BRBS with status bit 3.
                                    int hex = 0b1111_0000_0000_0000 | constValue(0b011, 0, 7);
                                    // Before the offset is added, the word is 0xF003.
                                    hex = hex | (fitTwoC(constValue(R, -64, 63), 7) << 3);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BSET)
                        {
                            // Cek_b07 checks the single bit operand. Unlike BCLR, no separate 0..7
                            // test follows, so the only limits applied in this branch are the ones
                            // passed to constValue.
                            var ada = Cek_b07(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The bit number comes from Item3 of this checker, and Item2 is
                                // not read.
                                int b = ada.Item3;
                                // b = 0 leaves 0x9408 unchanged, and b = 7 gives 0x9478, stored as
                                // "7894".
                                int hex2 = 0b1001_0100_0000_1000;
                                int kk = constValue(b, 0, 7);
                                // The & 0b111 keeps the value within bits 4..6. It cannot reach
                                // bit 7, which would turn the word into BCLR's.
                                hex2 = hex2 | (((kk & 0b111) << 4));
                                var hasil2 = hex2.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.BST)
                        {
                            // BST shares Cek_Rd031_b07 with BLD, so the two accept the same
                            // register and bit text.
                            var ada = Cek_Rd031_b07(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // With b = 3 the word is 0xFA03 plus the register field.
                                int D = ada.Item2;
                                int b = ada.Item3;
                                // Base 0xFA00 differs from BLD's 0xF800 only in bit 9. The bit
                                // number fills 0..2.
                                int hex = 0b1111_1010_0000_0000 | destRindex(D, 0, 31) | constValue(b, 0, 7);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CALL)
                        {
                            // CALL uses Cek_Label like the branches, but it reads the label
                            // address as an absolute value, so no ProgramCounter is subtracted.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // R is the label's absolute word address, which CALL takes. The
                                // limits below accept only 0..400000.
                                int R = ada.Item3;
                                // R = 0 and R = 400000 are both accepted, and any negative address
                                // is rejected.
                                if (R < 0 || R > 400000)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (0 s/d 4M)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // 0x940E differs from JMP's 0x940C only in bit 1.
                                    int hex = 0b1001_0100_0000_1110;
                                    // The low 16 bits of R become the second word on their own.
                                    // The mask keeps the value within four hex digits, which the
                                    // swap below needs.
                                    int k1 = R & 65535;
                                    // The bits of R above 15, masked to six bits, go into the
                                    // first word. For R = 0x5ABCD (371661, within the bound), k =
                                    // 5 and k1 = 0xABCD.
                                    int k = (R >> 16) & 0b0011_1111;

                                    // Bits 1..5 of k move up three places to bits 4..8, and bit 0
                                    // stays at bit 0. With k = 5 (0b101): 0b100 << 3 = 0x20, ORed
                                    // with 1 gives 0x21, so the word is 0x940E | 0x21 = 0x942F,
                                    // stored as "2F94".
                                    hex = hex | (((k & 0b111110) << 3) | (k & 0b000001));
                                    var hasil2 = hex.ToString("X4");
                                    // For R = 400000 (0x61A80), k1 is 0x1A80, formatted as "1A80"
                                    // and stored as "801A". k is 6, so the first word is 0x940E |
                                    // 0x30 = 0x943E.
                                    var hasil21 = k1.ToString("X4");
                                    // The opcode word and the address word are each byte-swapped
                                    // separately.
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    var hasil31 = hasil21.Substring(2, 2) + hasil21.Substring(0, 2);

                                    // The opcode word comes first and the address word second. The
                                    // R = 0x5ABCD example gives "2F94" + "CDAB" = "2F94CDAB",
                                    // which is four bytes.
                                    aa.HexCode = hasil3 + hasil31;
                                    // The four-byte count matches the eight hex characters just
                                    // stored in HexCode.
                                    aa.JumlahByteHexCode = 4;
                                    PC += 3;
                                    // Two entries are added, opcode word first, so
                                    // ValidInstruction stays one entry per word.
                                    ValidInstruction.Add(hasil3);
                                    ValidInstruction.Add(hasil31);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CBI)
                        {
                            // Cek_K031_b07 serves CBI, SBI, SBIC and SBIS. Item2 is the I/O
                            // address and Item3 is the bit number.
                            var ada = Cek_K031_b07(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // With A = 31 and b = 7 every field is full: 0xF8 | 7 = 0xFF,
                                // giving 0x98FF, stored as "FF98".
                                int A = ada.Item2;
                                int b = ada.Item3;
                                // The port number goes to bits 3..7 and the bit number to 0..2. A
                                // = 5, b = 3 gives 0x9800 | 0x28 | 3 = 0x982B, stored as "2B98".
                                // SBI, SBIC and SBIS below use the same layout with 0x9A00, 0x9900
                                // and 0x9B00.
                                int hex = 0b1001_1000_0000_0000 | (constValue(A, 0, 31) << 3) | constValue(b, 0, 7);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CBR)
                        {
                            // CBR shares the ANDI checker and the ANDI base. Only the constant is
                            // changed before packing.
                            var ada = Cek_Rd1631_K0255(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // d takes the register span 16..31 and K the value that is
                                // complemented below.
                                int d = ada.Item2;
                                int K = ada.Item3;
                                int hex = 0b0111_0000_0000_0000;
                                // As in ANDI, only bits 4..7 of the register field are kept.
                                hex = hex | (destRindex(d, 16, 31) & 0b1111_0000);
                                // CBR is encoded as ANDI (base 0x7000) with the complement of K. ~
                                // flips all 32 bits of the int, and & 0xFF keeps only the low
                                // byte. For K = 0x0F, kk = 0xF0, so the immediate fields become
                                // 0x0F00 | 0x0 and the word is 0x7F00 plus the register field.
                                var kk = ~K & 0b1111_1111;
                                // K = 0 gives kk = 0xFF and immediate fields 0x0F0F, so the word
                                // is 0x7F0F plus the register field. K = 0xFF gives kk = 0 and
                                // leaves 0x7000 plus the register field.
                                hex = hex | (((kk & 0b1111_0000) << 4) | (kk & 0b0000_1111));
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CLC)
                        {
                            // Cek_Kosong is the checker for every instruction here that takes no
                            // operands. A non-empty message is reported like any operand error.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // A fixed word, stored as written with no swap, like the other
                                // literals.
                                string hexIns = "8894";
                                // "8894" read as a word is 0x9488, BCLR's base with bit number 0,
                                // so CLC gives the same code as BCLR 0.
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CLH)
                        {
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // "D894" read as a word is 0x94D8, which is BCLR's base with bit
                                // number 5 in bits 4..6 (0x9488 | 0x50).
                                string hexIns = "D894";
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CLI)
                        {
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // "F894" read as a word is 0x94F8, BCLR's base with bit number 7.
                                string hexIns = "F894";
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CLN)
                        {
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // "A894" read as a word is 0x94A8, BCLR's base with bit number 2.
                                string hexIns = "A894";
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CLR)
                        {
                            // Cek_Rd031 serves CLR, COM, DEC, INC, LSL, LSR, NEG, POP, PUSH, ROL,
                            // ROR, SWAP and TST. Each of them reads only Item2.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // Because d feeds both fields, CLR with a register gives the same
                                // word EOR gives with that register in both places.
                                int d = ada.Item2;
                                // CLR is built as EOR (base 0x2400) with the same register in both
                                // fields.
                                int hex = 0b0010_0100_0000_0000 | destRindex(d, 0, 31) | srcRindex(d, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CLS)
                        {
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // "C894" read as a word is 0x94C8, BCLR's base with bit number 4.
                                string hexIns = "C894";
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CLT)
                        {
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // "E894" read as a word is 0x94E8, BCLR's base with bit number 6.
                                string hexIns = "E894";
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CLV)
                        {
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // "B894" read as a word is 0x94B8, BCLR's base with bit number 3.
                                string hexIns = "B894";
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CLZ)
                        {
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // "9894" read as a word is 0x9498, BCLR's base with bit number 1.
                                string hexIns = "9894";
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.COM)
                        {
                            // COM takes one register through Cek_Rd031.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The word is 0x9400 plus the destination field.
                                int d = ada.Item2;
                                // 0x9400 is the zero-nibble member of the 0x94xx single-register
                                // group.
                                int hex = 0b1001_0100_0000_0000 | destRindex(d, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CP)
                        {
                            // Cek_Rd031_Rr031 serves CP, CPC, CPSE, EOR, MOV, MUL, OR, SBC and
                            // SUB. Item2 is the destination and Item3 is the source.
                            var ada = Cek_Rd031_Rr031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // Both registers are passed with the span 0..31.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // 0x1400. CPC uses 0x0400 and CPSE uses 0x1000, so the three
                                // differ only in bits 10 and 12.
                                int hex = 0b0001_0100_0000_0000 | destRindex(D, 0, 31) | srcRindex(R, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CPC)
                        {
                            var ada = Cek_Rd031_Rr031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // CPC packs D and R exactly as CP does, on base 0x0400.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                int hex = 0b0000_0100_0000_0000 | destRindex(D, 0, 31) | srcRindex(R, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CPI)
                        {
                            // CPI shares Cek_Rd1631_K0255 with ANDI and the other immediate forms.
                            var ada = Cek_Rd1631_K0255(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                int d = ada.Item2;
                                // k is split into nibbles below, and only bits 0..7 of k reach the
                                // word.
                                int k = ada.Item3;
                                int hex = 0b0011_0000_0000_0000;
                                // Only bits 4..7 of the register field are kept.
                                hex = hex | (destRindex(d, 16, 31) & 0b1111_0000);
                                // The immediate is split into nibbles: k = 0x3C gives 0x0300 | 0xC
                                // = 0x030C on top of base 0x3000.
                                hex = hex | ((k & 0b1111_0000) << 4) | (k & 0b0000_1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.CPSE)
                        {
                            var ada = Cek_Rd031_Rr031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // CPSE packs D and R exactly as CP does, on base 0x1000.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                int hex = 0b0001_0000_0000_0000 | destRindex(D, 0, 31) | srcRindex(R, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.DEC)
                        {
                            // DEC takes one register through Cek_Rd031.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The word is 0x940A plus the destination field.
                                int D = ada.Item2;
                                // 0x940A is DEC's low nibble in the 0x94xx group.
                                int hex = 0b1001_0100_0000_1010 | destRindex(D, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.EOR)
                        {
                            // EOR takes two registers through Cek_Rd031_Rr031.
                            var ada = Cek_Rd031_Rr031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // D goes only to the destination field and R only to the source
                                // field.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // This shares base 0x2400 with CLR, which passes one register
                                // twice.
                                int hex = 0b0010_0100_0000_0000 | destRindex(D, 0, 31) | srcRindex(R, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.FMUL)
                        {
                            // Cek_Rd1623_Rr1623 serves FMUL, FMULS, FMULSU and MULSU. Both
                            // registers are then passed with the span 16..23, eight registers,
                            // which three bits cover.
                            var ada = Cek_Rd1623_Rr1623(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // D feeds the field masked to bits 4..6, and R feeds the field
                                // masked to bits 0..2.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // The masks keep three bits for each register: 4..6 and 0..2. FMUL
                                // 0x0308, FMULS 0x0380, FMULSU 0x0388 and MULSU 0x0300 share the
                                // 0x03xx prefix and differ only in bits 7 and 3.
                                int hex = 0b0000_0011_0000_1000 | (destRindex(D, 16, 23) & 0b111_0000) | (srcRindex(R, 16, 23) & 0b111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.FMULS)
                        {
                            // FMULS shares its checker and field masks with FMUL.
                            var ada = Cek_Rd1623_Rr1623(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // Only the base differs from FMUL: 0x0380 in place of 0x0308.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // 0x0380 sets bit 7 and clears bit 3, which is the FMULS member of
                                // the 0x03xx group.
                                int hex = 0b0000_0011_1000_0000 | (destRindex(D, 16, 23) & 0b111_0000) | (srcRindex(R, 16, 23) & 0b111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.FMULSU)
                        {
                            // FMULSU shares its checker and field masks with FMUL.
                            var ada = Cek_Rd1623_Rr1623(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The base 0x0388 is the OR of the FMUL and FMULS bases.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // 0x0388 sets both bit 7 and bit 3.
                                int hex = 0b0000_0011_1000_1000 | (destRindex(D, 16, 23) & 0b111_0000) | (srcRindex(R, 16, 23) & 0b111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.ICALL)
                        {
                            // ICALL takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // A fixed word, stored as written with no swap.
                                string hexIns = "0995";
                                // "0995" read as a word is 0x9509. IJMP's "0994" is 0x9409, so bit
                                // 8 alone separates the two.
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.IJMP)
                        {
                            // IJMP takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // "0994" read as a word is 0x9409.
                                string hexIns = "0994";
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.IN)
                        {
                            // Cek_Rd031_K063 returns the register in Item2 and the I/O address in
                            // Item3. OUT uses a checker with the operands in the other order.
                            var ada = Cek_Rd031_K063(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // d fills the register field, and A is split across two places in
                                // the next steps.
                                int d = ada.Item2;
                                int A = ada.Item3;
                                // Base 0xB000 differs from OUT's 0xB800 only in bit 11.
                                int hex = 0b1011_0000_0000_0000 | destRindex(d, 0, 31);
                                // The I/O address is split: bits 4..5 move up five places to
                                // 9..10, and the low nibble stays in 0..3. A = 0x3F gives 0x0600 |
                                // 0xF = 0x060F.
                                hex = hex | ((A & 0b11_0000) << 5) | (A & 0b1111);
                                // A = 0x10 gives (0x10 & 0x30) << 5 = 0x200 and a low nibble of 0,
                                // so the address sets only bit 9.
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.INC)
                        {
                            // INC takes one register through Cek_Rd031.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The word is 0x9403 plus the destination field.
                                int d = ada.Item2;
                                // 0x9403 is INC's low nibble in the 0x94xx group.
                                int hex = 0b1001_0100_0000_0011 | destRindex(d, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.JMP)
                        {
                            // JMP reads the label as an absolute address, as CALL does.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // R is the label's absolute word address, as in CALL, and must
                                // lie in 0..400000.
                                int R = ada.Item3;
                                // R = 400000 gives k = 6 and k1 = 0x1A80, so JMP yields 0x943C,
                                // stored as "3C94", followed by "801A".
                                if (R < 0 || R > 400000)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (0 s/d 4M)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // 0x940C, packed exactly like CALL. The R = 0x5ABCD example
                                    // gives 0x942D ("2D94") followed by "CDAB".
                                    int hex = 0b1001_0100_0000_1100;
                                    int k1 = R & 65535;
                                    int k = (R >> 16) & 0b0011_1111;

                                    // The mask on the line above keeps only six bits of k, so bits
                                    // of R above 21 are discarded.
                                    hex = hex | (((k & 0b111110) << 3) | (k & 0b000001));
                                    var hasil2 = hex.ToString("X4");
                                    var hasil21 = k1.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    var hasil31 = hasil21.Substring(2, 2) + hasil21.Substring(0, 2);

                                    // This is two words, four bytes, with the opcode word first.
                                    aa.HexCode = hasil3 + hasil31;
                                    // The four-byte count matches the eight hex characters in
                                    // HexCode.
                                    aa.JumlahByteHexCode = 4;
                                    ValidInstruction.Add(hasil3);
                                    ValidInstruction.Add(hasil31);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.LD)
                        {
                            // Cek_Rd031_XYZ returns the register in Item2 and the pointer-form
                            // bits in Item3.
                            var ada = Cek_Rd031_XYZ(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // d fills the register field, and r is ORed in as it stands.
                                int d = ada.Item2;
                                int r = ada.Item3;
                                // No opcode base is ORed in here. Every bit outside the register
                                // field comes from r as the checker returns it, so r must already
                                // hold the pointer and mode bits.
                                int hex = 0 | destRindex(d, 0, 31) | r;
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.LDD)
                        {
                            // Cek_Rd031_YZ_Q returns the register in Item2 and, in Item3, all
                            // remaining bits of the word.
                            var ada = Cek_Rd031_YZ_Q(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // Any bit set in q that overlaps the register field would be ORed
                                // into the same word.
                                int d = ada.Item2;
                                int q = ada.Item3;
                                // As in LD, there is no base. All bits outside the register field
                                // come from q as returned.
                                int hex = 0 | destRindex(d, 0, 31) | q;
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.LDI)
                        {
                            // LDI shares Cek_Rd1631_K0255 with the other immediate forms.
                            var ada = Cek_Rd1631_K0255(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                int d = ada.Item2;
                                int k = ada.Item3;
                                int hex = 0b1110_0000_0000_0000;
                                // Only bits 4..7 of the register field are kept. The immediate
                                // nibbles are split as in CPI, on base 0xE000.
                                hex = hex | (destRindex(d, 16, 31) & 0b1111_0000);
                                // k = 0xFF gives 0x0F00 | 0x0F = 0x0F0F, so the word is 0xEF0F
                                // plus the register field, the same value SER builds directly.
                                hex = hex | ((k & 0b1111_0000) << 4) | (k & 0b0000_1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.LDS)
                        {
                            // Cek_Rd031_K065535 returns the register in Item2 and the data address
                            // in Item3.
                            var ada = Cek_Rd031_K065535(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // kk = 0x0100 formats as "0100" and is stored as "0001" after the
                                // opcode word.
                                int d = ada.Item2;
                                int kk = ada.Item3;
                                // Base 0x9000 with the register field. The address travels in a
                                // second word.
                                int hex = 0b1001_0000_0000_0000 | destRindex(d, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                // The address is formatted with "X4" and byte-swapped like the
                                // opcode word. Only the first four characters are read, so the
                                // value has to stay within 0..65535.
                                var hasil21 = kk.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                var hasil31 = hasil21.Substring(2, 2) + hasil21.Substring(0, 2);

                                // The opcode word comes first in HexCode and the address word
                                // second, eight hex characters in all.
                                aa.HexCode = hasil3 + hasil31;
                                aa.JumlahByteHexCode = 4;
                                // Two entries are added, the opcode word first.
                                ValidInstruction.Add(hasil3);
                                ValidInstruction.Add(hasil31);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.LPM)
                        {
                            // Cek_Rd031_Z returns the register in Item2 and a form selector in
                            // Item3. Only the values 0 and 1 change the word.
                            var ada = Cek_Rd031_Z(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                int d = ada.Item2;
                                int z = ada.Item3;
                                // Base 0x9000 with the register field. The low bits chosen below
                                // select the form.
                                int hex = 0b1001_0000_0000_0000 | destRindex(d, 0, 31);
                                // There is no default case. A z other than 0 or 1 leaves the low
                                // nibble at 0, and the word is still emitted without an error.
                                switch (z)
                                {
                                    case 0:
                                        // z = 0 sets 0b100, giving 0x9004 plus the register field.
                                        hex = hex | 0b100;
                                        break;
                                    case 1:
                                        // z = 1 sets 0b101, giving 0x9005 plus the register field.
                                        hex = hex | 0b101;
                                        break;
                                }
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.LSL)
                        {
                            // LSL takes one register through Cek_Rd031 and reports errors under
                            // INSTRUKSI.LSL.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.LSL + "  " + ada.Item1);
                            }
                            else
                            {
                                // D goes into both register fields.
                                int D = ada.Item2;
                                // LSL is built as ADD (0x0C00) with the same register in both
                                // fields.
                                int hex = 0b0000_1100_0000_0000 | destRindex(D, 0, 31) | srcRindex(D, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.LSR)
                        {
                            // LSR takes one register through Cek_Rd031.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The word is 0x9406 plus the destination field.
                                int D = ada.Item2;
                                // 0x9406 is LSR's low nibble in the 0x94xx group.
                                int hex = 0b1001_0100_0000_0110 | destRindex(D, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.MOV)
                        {
                            // MOV takes two registers through Cek_Rd031_Rr031.
                            var ada = Cek_Rd031_Rr031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // d is the destination and r is the source, each with the span
                                // 0..31.
                                int d = ada.Item2;
                                int r = ada.Item3;
                                // 0x2C00, with both five-bit register fields.
                                int hex = 0b0010_1100_0000_0000 | destRindex(d, 0, 31) | srcRindex(r, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.MOVW)
                        {
                            // Cek_Rd_Rd_Rs_Rs returns one value per register pair, in Item2 and
                            // Item3.
                            var ada = Cek_Rd_Rd_Rs_Rs(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // Both values pass through destRindex, and the shifts below move
                                // each field into its four-bit slot.
                                int d = ada.Item2;
                                int r = ada.Item3;
                                // C# gives shifts higher precedence than &, so each register field
                                // is shifted first and then masked. Shifting the destination field
                                // right by one and keeping bits 4..7 keeps four bits for the first
                                // pair. Shifting the source field right by five keeps four bits in
                                // 0..3. For example, a field value of 0x1A0 gives 0x1A0 >> 1 =
                                // 0xD0 (mask 0xF0 leaves 0xD0) and 0x1A0 >> 5 = 0xD (mask 0xF
                                // leaves 0xD). The base 0x0100 supplies the only other bit.
                                int hex = 0b00000001_0000_0000 | (destRindex(d, 0, 31) >> 1 & 0b1111_0000) | (destRindex(r, 0, 31) >> 5 & 0b1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.MUL)
                        {
                            // Unlike MULS and MULSU, MUL passes the full span 0..31 to both
                            // register fields.
                            var ada = Cek_Rd031_Rr031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // D goes to the destination field and R to the source field.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // 0x9C00, with both five-bit register fields.
                                int hex = 0b1001_1100_0000_0000 | destRindex(D, 0, 31) | srcRindex(R, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.MULS)
                        {
                            // Cek_Rd1631_Rr1631 is used only by MULS in this method.
                            var ada = Cek_Rd1631_Rr1631(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // Both registers are passed with the span 16..31, sixteen
                                // registers each.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // Each register keeps four bits, 4..7 and 0..3, under base 0x0200.
                                int hex = 0b0000_0010_0000_0000 | (destRindex(D, 16, 31) & 0b1111_0000) | (srcRindex(R, 16, 31) & 0b1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.MULSU)
                        {
                            // MULSU shares Cek_Rd1623_Rr1623 and the three-bit field masks with
                            // the FMUL group.
                            var ada = Cek_Rd1623_Rr1623(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // Both registers are passed with the span 16..23.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // 0x0300 with bits 7 and 3 clear, which is the plain member of the
                                // 0x03xx multiply group.
                                int hex = 0b0000_0011_0000_0000 | (destRindex(D, 16, 23) & 0b111_0000) | (srcRindex(R, 16, 23) & 0b111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.NEG)
                        {
                            // NEG takes one register through Cek_Rd031.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The word is 0x9401 plus the destination field.
                                int d = ada.Item2;
                                // 0x9401 is NEG's low nibble in the 0x94xx group.
                                int hex = 0b1001_0100_0000_0001 | destRindex(d, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.NOP)
                        {
                            // NOP takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // An all-zero word reads the same in either byte order.
                                string hexIns = "0000";
                                // Even NOP adds one ValidInstruction entry, so the count of
                                // entries matches the count of words.
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.OR)
                        {
                            // OR takes two registers through Cek_Rd031_Rr031.
                            var ada = Cek_Rd031_Rr031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // d goes to the destination field and r to the source field.
                                int d = ada.Item2;
                                int r = ada.Item3;
                                // 0x2800, with both five-bit register fields.
                                int hex = 0b0010_1000_0000_0000 | destRindex(d, 0, 31) | srcRindex(r, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.ORI)
                        {
                            // ORI shares Cek_Rd1631_K0255 with the other immediate forms.
                            var ada = Cek_Rd1631_K0255(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                int d = ada.Item2;
                                int k = ada.Item3;
                                // Base 0x6000, which SBR shares. The immediate nibbles are split
                                // as in CPI.
                                int hex = 0b0110_0000_0000_0000;
                                hex = hex | (destRindex(d, 16, 31) & 0b1111_0000);
                                // k = 0x80 gives (0x80 & 0xF0) << 4 = 0x800 and a low nibble of 0,
                                // so the word is 0x6800 plus the register field.
                                hex = hex | ((k & 0b1111_0000) << 4) | (k & 0b0000_1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.OUT)
                        {
                            // Cek_K063_Rd031 returns the I/O address in Item2 and the register in
                            // Item3.
                            var ada = Cek_K063_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // For OUT the port comes in Item2 and the register in Item3, the
                                // reverse of IN.
                                int A = ada.Item2;
                                // d fills the register field on base 0xB800.
                                int d = ada.Item3;
                                int hex = 0b1011_1000_0000_0000 | destRindex(d, 0, 31);
                                // The limits 0..63 match the six address bits split on the next
                                // line.
                                var kk = constValue(A, 0, 63);
                                // The same split as IN: port bits 4..5 go to 9..10 and the low
                                // nibble to 0..3.
                                hex = hex | ((kk & 0b11_0000) << 5) | (kk & 0b1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.POP)
                        {
                            // POP takes one register through Cek_Rd031.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The word is 0x900F plus the destination field.
                                int D = ada.Item2;
                                // 0x900F. PUSH is 0x920F, so bit 9 tells the two apart.
                                int hex = 0b1001_0000_0000_1111 | destRindex(D, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.PUSH)
                        {
                            // PUSH takes one register through Cek_Rd031.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                int d = ada.Item2;
                                // 0x920F is the POP base with bit 9 set.
                                int hex = 0b1001_0010_0000_1111 | destRindex(d, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.RCALL)
                        {
                            // RCALL reads the label address from Item3 and turns it into a
                            // relative offset.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The offset counts from the next word, as for the conditional
                                // branches.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                // R is accepted from -2048 through 2047. Outside that range the
                                // line is reported and gets no code.
                                if (R < -2048 || R > 2047)
                                {
                                    // The range message replaces any earlier Error_value on this
                                    // line, and no code is stored.
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-2K s/d +2K)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // The checked offset is packed into the low 12 bits under base
                                    // 0xD000. RJMP uses the same scheme with 0xC000, so bit 12 is
                                    // the only difference between the two.
                                    int hex = 0b1101_0000_0000_0000 | fitTwoC(constValue(R, -2048, 2048), 12);
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.RET)
                        {
                            // RET takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // A fixed word, stored as written with no swap.
                                string hexIns = "0895";
                                // "0895" read as a word is 0x9508. RETI's "1895" is 0x9518, so bit
                                // 4 alone separates the two.
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.RETI)
                        {
                            // RETI takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // "1895" read as a word is 0x9518.
                                string hexIns = "1895";
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.RJMP)
                        {
                            // RJMP reads the label address from Item3, as RCALL does.
                            var ada = Cek_Label(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // A jump at 0 to a label at 2048 gives R = 2047, the highest
                                // accepted value.
                                int R = ada.Item3 - aa.ProgramCounter - 1;
                                // A jump at 3000 to a label at 953 gives R = -2048, the lowest
                                // accepted value. A label at 952 is rejected.
                                if (R < -2048 || R > 2047)
                                {
                                    asm_error = true;
                                    aa.Error_value = "Data diluar batas (-2K s/d +2K)";
                                    Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + aa.Error_value);
                                }
                                else
                                {
                                    // Base 0xC000 with the same 12-bit packing as RCALL.
                                    int hex = 0b1100_0000_0000_0000 | fitTwoC(constValue(R, -2048, 2048), 12);
                                    // Only the base differs from RCALL: 0xC000 in place of 0xD000.
                                    var hasil2 = hex.ToString("X4");
                                    var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                    aa.HexCode = hasil3;
                                    aa.JumlahByteHexCode = 2;
                                    ValidInstruction.Add(hasil3);
                                }
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.ROL)
                        {
                            // ROL takes one register through Cek_Rd031 and reports errors under
                            // INSTRUKSI.ROL.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + INSTRUKSI.ROL + "  " + ada.Item1);
                            }
                            else
                            {
                                // D goes into both register fields.
                                int D = ada.Item2;
                                // ROL is built as ADC (0x1C00) with the same register in both
                                // fields.
                                int hex = 0b0001_1100_0000_0000 | destRindex(D, 0, 31) | srcRindex(D, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.ROR)
                        {
                            // ROR takes one register through Cek_Rd031.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The word is 0x9407 plus the destination field.
                                int D = ada.Item2;
                                // 0x9407 is ROR's low nibble in the 0x94xx group.
                                int hex = 0b1001_0100_0000_0111 | destRindex(D, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SBC)
                        {
                            // SBC takes two registers through Cek_Rd031_Rr031.
                            var ada = Cek_Rd031_Rr031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // D goes to the destination field and R to the source field.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // 0x0800, with both five-bit register fields.
                                int hex = 0b0000_1000_0000_0000 | destRindex(D, 0, 31) | srcRindex(R, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SBCI)
                        {
                            // SBCI shares Cek_Rd1631_K0255 with the other immediate forms.
                            var ada = Cek_Rd1631_K0255(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // d takes the span 16..31, and k is split into nibbles below.
                                int d = ada.Item2;
                                int k = ada.Item3;
                                int hex = 0b0100_0000_0000_0000;
                                // Base 0x4000. Only bits 4..7 of the register field are kept, and
                                // the immediate is split as in CPI.
                                hex = hex | (destRindex(d, 16, 31) & 0b1111_0000);
                                hex = hex | ((k & 0b1111_0000) << 4) | (k & 0b0000_1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SBI)
                        {
                            // SBI shares Cek_K031_b07 with CBI. Item2 is the I/O address and Item3
                            // is the bit.
                            var ada = Cek_K031_b07(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // With A = 5 and b = 3 the word is 0x9A2B, stored as "2B9A".
                                int A = ada.Item2;
                                int b = ada.Item3;
                                // The same layout as CBI, under 0x9A00.
                                int hex = 0b1001_1010_0000_0000 | (constValue(A, 0, 31) << 3) | constValue(b, 0, 7);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SBIC)
                        {
                            // SBIC shares Cek_K031_b07 with CBI.
                            var ada = Cek_K031_b07(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // With A = 5 and b = 3 the word is 0x992B.
                                int A = ada.Item2;
                                int b = ada.Item3;
                                // The same layout as CBI, under 0x9900.
                                int hex = 0b1001_1001_0000_0000 | (constValue(A, 0, 31) << 3) | constValue(b, 0, 7);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SBIS)
                        {
                            // SBIS shares Cek_K031_b07 with CBI.
                            var ada = Cek_K031_b07(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // With A = 5 and b = 3 the word is 0x9B2B.
                                int A = ada.Item2;
                                int b = ada.Item3;
                                // The same layout as CBI, under 0x9B00.
                                int hex = 0b1001_1011_0000_0000 | (constValue(A, 0, 31) << 3) | constValue(b, 0, 7);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SBIW)
                        {
                            // SBIW shares Cek_Rd_Rd_K with ADIW.
                            var ada = Cek_Rd_Rd_K(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                int D = ada.Item2;
                                int K = ada.Item3;
                                // This mirrors ADIW except for bit 8. D = 24 and K = 1 give
                                // 0x9701, stored as "0197".
                                int hex = 0b1001_0111_0000_0000;
                                // D = 28 gives rr = (28 - 24) / 2 = 2, so bits 4..5 become 0x20.
                                int rr = D;
                                rr = (rr - 24) / 2;
                                hex = hex | ((rr & 0b11) << 4);
                                // The limits 0..63 match the six constant bits spread over 0..3
                                // and 6..7 on the next line.
                                int kk = constValue(K, 0, 63);
                                hex = hex | ((kk & 0b11_0000) << 2) | (kk & 0b1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SBR)
                        {
                            // SBR shares Cek_Rd1631_K0255 with ORI.
                            var ada = Cek_Rd1631_K0255(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // K is not complemented, unlike CBR, so SBR with a constant gives
                                // the same word ORI gives with that constant.
                                int D = ada.Item2;
                                int K = ada.Item3;
                                int hex = 0b0110_0000_0000_0000;
                                hex = hex | (destRindex(D, 16, 31) & 0b1111_0000);
                                // The immediate is ORed straight into the ORI layout, base 0x6000.
                                hex = hex | ((K & 0b1111_0000) << 4) | (K & 0b0000_1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SBRC)
                        {
                            // SBRC shares Cek_Rd031_b07 with BLD.
                            var ada = Cek_Rd031_b07(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // With b = 7 the word is 0xFC07 plus the register field.
                                int D = ada.Item2;
                                int b = ada.Item3;
                                // 0xFC00 with the bit number in 0..2.
                                int hex = 0b1111_1100_0000_0000 | destRindex(D, 0, 31) | constValue(b, 0, 7);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SBRS)
                        {
                            // SBRS shares Cek_Rd031_b07 with BLD.
                            var ada = Cek_Rd031_b07(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // With b = 7 the word is 0xFE07 plus the register field.
                                int D = ada.Item2;
                                int b = ada.Item3;
                                // 0xFE00 with the bit number in 0..2.
                                int hex = 0b1111_1110_0000_0000 | destRindex(D, 0, 31) | constValue(b, 0, 7);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SEC)
                        {
                            // SEC takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // Shift binds tighter than |, so the bit number is moved to bits
                                // 4..6 before it is ORed into the base. The base 0x9408 is the
                                // same one BSET uses, so SEC..SEV are BSET with a fixed bit. SEC
                                // uses bit 0 and gives 0x9408, stored as "0894".
                                int hex = 0b1001_0100_0000_1000 | constValue(0b000, 0, 7) << 4;
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SEH)
                        {
                            // SEH takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // Status bit 5 gives 0x9458.
                                int hex = 0b1001_0100_0000_1000 | constValue(0b101, 0, 7) << 4;
                                // CLH's 0x94D8 differs from this 0x9458 only in bit 7.
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SEI)
                        {
                            // SEI takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // Status bit 7 gives 0x9478, stored as "7894".
                                int hex = 0b1001_0100_0000_1000 | constValue(0b111, 0, 7) << 4;
                                // CLI's 0x94F8 differs from this 0x9478 only in bit 7.
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SEN)
                        {
                            // SEN takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // Status bit 2 gives 0x9428.
                                int hex = 0b1001_0100_0000_1000 | constValue(0b010, 0, 7) << 4;
                                // CLN's 0x94A8 differs from this 0x9428 only in bit 7.
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SER)
                        {
                            // Cek_Rd1631 is used only by SER. It returns the register in Item2.
                            var ada = Cek_Rd1631(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // d takes the span 16..31, and four bits of the field are kept.
                                int d = ada.Item2;
                                // 0xEF0F is the LDI base with the immediate 0xFF already split
                                // into 0x0F00 and 0x000F, leaving only the register field to add.
                                int hex = 0b1110_1111_0000_1111 | (destRindex(d, 16, 31) & 0b1111_0000);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SES)
                        {
                            // SES takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // Status bit 4 gives 0x9448.
                                int hex = 0b1001_0100_0000_1000 | constValue(0b100, 0, 7) << 4;
                                // CLS's 0x94C8 differs from this 0x9448 only in bit 7.
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SET)
                        {
                            // SET takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // Status bit 6 gives 0x9468.
                                int hex = 0b1001_0100_0000_1000 | constValue(0b110, 0, 7) << 4;
                                // CLT's 0x94E8 differs from this 0x9468 only in bit 7.
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SEV)
                        {
                            // SEV takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // Status bit 3 gives 0x9438.
                                int hex = 0b1001_0100_0000_1000 | constValue(0b011, 0, 7) << 4;
                                // CLV's 0x94B8 differs from this 0x9438 only in bit 7.
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SLEEP)
                        {
                            // SLEEP takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // A fixed word, stored as written with no swap.
                                string hexIns = "8895";
                                // "8895" read as a word is 0x9588. BREAK's "9895" is 0x9598 and
                                // WDR's "A895" is 0x95A8, so bits 4 and 5 tell the three apart.
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.ST)
                        {
                            // Cek_XYZ_Rd031 returns, in Item2, the value placed in the register
                            // field and, in Item3, the pointer-form bits.
                            var ada = Cek_XYZ_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // d fills the register field, and r is ORed in unchanged on base
                                // 0x0200.
                                int d = ada.Item2;
                                int r = ada.Item3;
                                // Base 0x0200 sets only bit 9. All pointer and mode bits come from
                                // r as returned, just as in LD.
                                int hex = 0b0000_0010_0000_0000 | destRindex(d, 0, 31) | r;
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.STD)
                        {
                            // Cek_YZ_Q_Rd031 returns the register in Item2 and the remaining word
                            // bits in Item3.
                            var ada = Cek_YZ_Q_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // Bits of r that overlap the register field or bit 9 would be ORed
                                // into the same word.
                                int d = ada.Item2;
                                int r = ada.Item3;
                                // The same scheme as ST: base 0x0200, with every other bit coming
                                // from r as returned.
                                int hex = 0b0000_0010_0000_0000 | destRindex(d, 0, 31) | r;
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.STS)
                        {
                            // Cek_K065535_Rd031 returns the register in Item2 and the data address
                            // in Item3.
                            var ada = Cek_K065535_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // d fills the register field on base 0x9200. LDS uses 0x9000, so
                                // bit 9 separates the two.
                                int d = ada.Item2;
                                int k = ada.Item3;
                                // Item2 goes into the register field of the opcode word, and Item3
                                // becomes the second word.
                                int hex = 0b1001_0010_0000_0000 | destRindex(d, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                // The second word is formatted and swapped like the first. Only
                                // four characters are read, so it has to stay within 0..65535.
                                var hasil21 = k.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                var hasil31 = hasil21.Substring(2, 2) + hasil21.Substring(0, 2);

                                // The opcode word comes first in HexCode and the address word
                                // second.
                                aa.HexCode = hasil3 + hasil31;
                                // This is two words, four bytes, with the opcode word first.
                                aa.JumlahByteHexCode = 4;
                                ValidInstruction.Add(hasil3);
                                ValidInstruction.Add(hasil31);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SUB)
                        {
                            // SUB takes two registers through Cek_Rd031_Rr031.
                            var ada = Cek_Rd031_Rr031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // D goes to the destination field and R to the source field.
                                int D = ada.Item2;
                                int R = ada.Item3;
                                // 0x1800, with both five-bit register fields.
                                int hex = 0b0001_1000_0000_0000 | destRindex(D, 0, 31) | srcRindex(R, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SUBI)
                        {
                            // SUBI shares Cek_Rd1631_K0255 with the other immediate forms.
                            var ada = Cek_Rd1631_K0255(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // d takes the span 16..31, and k is split into nibbles below.
                                int d = ada.Item2;
                                int k = ada.Item3;
                                // Base 0x5000. Only bits 4..7 of the register field are kept, and
                                // the immediate is split as in CPI.
                                int hex = 0b0101_0000_0000_0000;
                                hex = hex | (destRindex(d, 16, 31) & 0b1111_0000);
                                hex = hex | ((k & 0b1111_0000) << 4) | (k & 0b0000_1111);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.SWAP)
                        {
                            // SWAP takes one register through Cek_Rd031.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // The word is 0x9402 plus the destination field.
                                int D = ada.Item2;
                                // 0x9402 is SWAP's low nibble in the 0x94xx group.
                                int hex = 0b1001_0100_0000_0010 | destRindex(D, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.TST)
                        {
                            // TST takes one register through Cek_Rd031.
                            var ada = Cek_Rd031(data);
                            if (ada.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = ada.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + ada.Item1);
                            }
                            else
                            {
                                // D goes into both register fields.
                                int D = ada.Item2;
                                // TST is built as AND (0x2000) with the same register in both
                                // fields.
                                int hex = 0b0010_0000_0000_0000 | destRindex(D, 0, 31) | srcRindex(D, 0, 31);
                                var hasil2 = hex.ToString("X4");
                                var hasil3 = hasil2.Substring(2, 2) + hasil2.Substring(0, 2);
                                aa.HexCode = hasil3;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hasil3);
                            }
                        }
                        else if (aa.Instruksi == INSTRUKSI.WDR)
                        {
                            // WDR takes no operands and is checked with Cek_Kosong.
                            var cek = Cek_Kosong(data);
                            if (cek.Item1 != string.Empty)
                            {
                                asm_error = true;
                                aa.Error_value = cek.Item1;
                                Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  " + cek.Item1);
                            }
                            else
                            {
                                // A fixed word, stored as written with no swap.
                                string hexIns = "A895";
                                // "A895" read as a word is 0x95A8.
                                aa.HexCode = hexIns;
                                aa.JumlahByteHexCode = 2;
                                ValidInstruction.Add(hexIns);
                            }
                        }
                        else
                        {
                            // An INSTRUKSI value with no branch above is reported with the text
                            // "Belum di garap". This path sets neither Error_value nor HexCode,
                            // unlike the operand errors.
                            asm_error = true;
                            // JumlahByteHexCode is not touched on this path either, so it keeps
                            // whatever value the line already held.
                            Daftar_Error.Push(aa.LineNumber + ": " + aa.Instruksi + "  Belum di garap");
                        }
                        #endregion
                    }
                }

            }
            // The result is true when at least one line was reported and false when every
            // non-empty line was encoded.
            return asm_error;
        }



    }
}
