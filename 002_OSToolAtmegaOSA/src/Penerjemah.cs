/*
 * Turns assembly source text into a list of line records, then runs staged passes over it. The
 * passes split off labels, classify each line as a directive or an instruction, check directive
 * operands and assign program counter values. Inisialisasi resets the shared static PC, the
 * EQU/DEF tables, the valid-instruction list and the error and warning collections, then fills
 * RawDataPerbaris. Each pass reads what the one before it wrote: Tandai_label fills Pecahan_Kode,
 * Ada_Kesalahan_Tahap_Satu uses it to set Pemandu, Instruksi and Data_kedua_tanpa_spasi, and
 * Ada_Kesalahan_Tahap_Dua and TandaiInstruksi read those. Errors are pushed onto Daftar_Error with
 * the line number in front.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using OSTool.Atmega.OSA;

namespace OSTool.Atmega.OSA
{
    #region Fungsi_Global
    public partial class Penerjemah
    {
        #region fungsi_public
        /// <summary>
        /// Resets all shared static state so a new source can be processed; PC must go back to zero
        /// because TandaiInstruksi keeps counting from whatever value PC already holds.
        /// </summary>
        public static void Inisialisasi(string DataASM)
        {
            PC = 0;
            RawDataPerbaris = Pecah_data_perbaris(DataASM);
            KamusEQU.Clear();
            KamusDEF.Clear();
            ValidInstruction.Clear();
            Daftar_Error.Clear();
            Daftar_Warning.Clear();

        }

        public static List<AsmBaris> Pecah_data_perbaris(string data_awal_banget)
        {
            List<AsmBaris> List_asm = new List<AsmBaris>();
            string code_rapi = RapikanCode(data_awal_banget);
            string[] data_per_baris = code_rapi.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            for (int i = 0; i < data_per_baris.Length; i++)
            {
                // Each record starts as neither directive nor instruction (LAIN) with empty error
                // strings, and the later passes overwrite these fields.
                AsmBaris baris = new AsmBaris
                {
                    LineNumber = i + 1,
                    Text = data_per_baris[i],
                    Label = null,
                    Instruksi = INSTRUKSI.LAIN,
                    Pemandu = DIRECTIVE.LAIN,
                    Error_syntax = string.Empty,
                    Error_value = string.Empty
                };
                List_asm.Add(baris);
            }
            return List_asm;
        }
        public static string RapikanCode(string multispace_text)
        {
            // Uppercasing makes mnemonic, directive and label lookups case-insensitive, and
            // collapsing runs of two or more spaces lets Tandai_label split on a single space;
            // tabs are not collapsed.
            string upper_string = multispace_text.ToUpper();
            var regex = new Regex("[ ]{2,}", RegexOptions.None);
            string[] lines = regex.Replace(upper_string, " ").Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            string code_rapi = string.Empty;
            foreach (string line in lines)
            {
                string code_saja = string.Empty;
                // Text after a semicolon is dropped; when the semicolon is the first character
                // (index 0) neither branch runs, so the line becomes blank, e.g. "; note" gives ""
                // while "LDI R16,1 ; x" gives "LDI R16,1".
                int index_komentar = line.IndexOf(";");
                if (index_komentar > 0)
                {
                    code_saja = line.Substring(0, index_komentar);
                }
                else if (index_komentar == -1)
                {
                    code_saja = line;
                }
                // Every input line, even a comment-only one, adds exactly one output line, so the
                // LineNumber values later assigned still match the source lines.
                code_rapi = code_rapi + code_saja.Trim() + Environment.NewLine;
            }
            return code_rapi;
        }
        /// <summary>
        /// Empty lines get a null Pecahan_Kode; the later passes never read it because they test
        /// Text first.
        /// </summary>
        public static void Tandai_label(ref List<AsmBaris> List_asm)
        {
            foreach (AsmBaris baris in List_asm)
            {
                if (baris.Text == string.Empty)
                {
                    baris.Pecahan_Kode = null;
                    continue;
                }
                else
                {
                    string[] token = baris.Text.Split(new char[] { ' ' });
                    string kata_pertama = token[0];
                    int start = 0;
                    // A first word that Cari_Label accepts is stored as Label and skipped, so
                    // Pecahan_Kode starts at the mnemonic or directive; e.g. tokens [L, NOP] with
                    // L accepted give Label L and Pecahan_Kode [NOP].
                    string label = Cari_Label(kata_pertama);
                    if (label != string.Empty)
                    {
                        baris.Label = label;
                        start = 1;
                    }
                    baris.Pecahan_Kode = new List<string>();
                    for (int i = start; i < token.Length; i++)
                    {
                        baris.Pecahan_Kode.Add(token[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Needs Tandai_label to have run first; it checks every line before returning, so all
        /// unrecognized lines are reported together, and it returns true if any failed.
        /// </summary>
        public static bool Ada_Kesalahan_Tahap_Satu(ref List<AsmBaris> List_asm)
        {
            bool return_value = false;
            foreach (AsmBaris baris in List_asm)
            {
                if (baris.Text == string.Empty)
                { continue; }
                else
                {
                    // A line holding only a label has no tokens left and is accepted without
                    // classification.
                    if (baris.Pecahan_Kode.Count == 0 && baris.Label != null)
                    { continue; }
                    else
                    {
                        // Pecahan_Kode is null only for empty lines, which were already skipped
                        // above.
                        if (baris.Pecahan_Kode == null)
                        { continue; }
                        else
                        {
                            string kata_pertama = baris.Pecahan_Kode[0];
                            // Directives are looked up before instructions, so a word matching
                            // both is treated as a directive.
                            baris.Pemandu = cari_DIRECTIVE(kata_pertama);
                            if (baris.Pemandu != DIRECTIVE.LAIN)
                            {
                                baris.Error_syntax = string.Empty;
                                if (baris.Pecahan_Kode.Count > 1)
                                {
                                    // Operand tokens are joined without separators; e.g. "LDI R16,
                                    // 5" gives tokens [LDI, R16,, 5] and stores "R16,5". The value
                                    // is appended, so running this pass again on the same list
                                    // adds the operands a second time.
                                    for (int pos = 1; pos < baris.Pecahan_Kode.Count; pos++)
                                    {
                                        baris.Data_kedua_tanpa_spasi += baris.Pecahan_Kode[pos];
                                    }
                                }

                            }
                            else
                            {
                                // Reached only when the word is no directive, so directive lines
                                // keep Instruksi LAIN, which TandaiInstruksi relies on to leave PC
                                // unchanged for them.
                                baris.Instruksi = cari_INSTRUKSI(kata_pertama);
                                if (baris.Instruksi != INSTRUKSI.LAIN)
                                {
                                    baris.Error_syntax = string.Empty;
                                    if (baris.Pecahan_Kode.Count > 1)
                                    {
                                        for (int pos = 1; pos < baris.Pecahan_Kode.Count; pos++)
                                        {
                                            baris.Data_kedua_tanpa_spasi += baris.Pecahan_Kode[pos];
                                        }
                                    }

                                }
                                else
                                {
                                    if (baris.Pemandu == DIRECTIVE.LAIN && baris.Instruksi == INSTRUKSI.LAIN)
                                    {
                                        // The message holds the line number and the cleaned line
                                        // text, and the pushed entry puts the number in front once
                                        // more.
                                        baris.Error_syntax = "Kode tidak dikenali --> Baris Nomor:" + baris.LineNumber.ToString() + " " + baris.Text;
                                        Daftar_Error.Push(baris.LineNumber.ToString() + ": " + baris.Error_syntax);
                                        return_value = true;
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("LOH APA INI?");
                                        return_value = true;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return return_value;
        }
        /// <summary>
        /// Needs the first pass's results. On the first line that still carries a syntax error it
        /// returns true at once and leaves later lines unchecked. Otherwise each DEF, EQU and ORG
        /// operand string goes to the matching CEK, a non-empty result counts as an error, and all
        /// such errors are collected before returning.
        /// </summary>
        public static bool Ada_Kesalahan_Tahap_Dua(ref List<AsmBaris> List_asm)
        {
            bool return_value = false;
            foreach (AsmBaris baris in List_asm)
            {
                if (baris.Text == string.Empty)
                {
                    continue;
                }
                if (baris.Error_syntax != string.Empty)
                {
                    return true;
                }
                if (baris.Pemandu == DIRECTIVE.DEF)
                {
                    baris.Error_value = Atmega.OSA.Pemandu.DEF.CEK(baris.Data_kedua_tanpa_spasi);
                    if (baris.Error_value != string.Empty)
                    {
                        return_value = true;
                        Daftar_Error.Push(baris.LineNumber.ToString() + ": " + baris.Error_value);
                    }
                }
                else if (baris.Pemandu == DIRECTIVE.EQU)
                {
                    baris.Error_value = Atmega.OSA.Pemandu.EQU.CEK(baris.Data_kedua_tanpa_spasi);
                    if (baris.Error_value != string.Empty)
                    {
                        return_value = true;
                        Daftar_Error.Push(baris.LineNumber.ToString() + ": " + baris.Error_value);
                    }
                }
                else if (baris.Pemandu == DIRECTIVE.ORG)
                {
                    baris.Error_value = Atmega.OSA.Pemandu.ORG.CEK(baris.Data_kedua_tanpa_spasi);
                    if (baris.Error_value != string.Empty)
                    {
                        return_value = true;
                        Daftar_Error.Push(baris.LineNumber.ToString() + ": " + baris.Error_value);
                    }
                }

            }

            return return_value;
        }

        /// <summary>
        /// Stores on each line the PC value from before that line, i.e. its start address; it
        /// returns true only when an ORG fails to move PC forward, and false once the whole list is
        /// numbered.
        /// </summary>
        public static bool TandaiInstruksi(ref List<AsmBaris> List_asm)
        {
            foreach (AsmBaris baris in List_asm)
            {
                // Set before the empty-line check so blank lines also carry the address of the
                // code that follows.
                baris.ProgramCounter = PC;
                if (baris.Text == string.Empty)
                { continue; }
                if (baris.Pemandu == DIRECTIVE.ORG)
                {
                    // The ORG value is doubled before the comparison; e.g. a VAL of 5 gives 10,
                    // which is accepted only while PC is below 10. An ORG equal to or below the
                    // current PC, including an ORG of 0 at the very start, returns true and stops
                    // numbering.
                    int newpc = Atmega.OSA.Pemandu.ORG.VAL(baris.Data_kedua_tanpa_spasi) * 2;
                    if (newpc > PC)
                    {
                        PC = newpc;
                        baris.ProgramCounter = newpc;
                        System.Windows.Forms.MessageBox.Show("org  =" + newpc.ToString() + "  pc  =" + baris.ProgramCounter.ToString());
                        continue;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (baris.Instruksi == INSTRUKSI.LAIN)
                {
                    // Label-only lines and directives other than ORG have Instruksi LAIN and take
                    // no space.
                    continue;
                }
                else if (baris.Instruksi == INSTRUKSI.JMP || baris.Instruksi == INSTRUKSI.CALL || baris.Instruksi == INSTRUKSI.LDS || baris.Instruksi == INSTRUKSI.STS)
                {
                    // JMP, CALL, LDS and STS advance PC by 2 and all other instructions by 1; e.g.
                    // from PC 4, a CALL then a NOP sit at 4 and 6 and leave PC at 7.
                    PC = PC + 2;
                }
                else
                {
                    PC = PC + 1;
                }
            }
            return false;
        }
        #endregion fungsi_public

        #region variabel_global
        /// <summary>
        /// Line records built by the last Inisialisasi call, shared as static state by the passes
        /// that are handed this list.
        /// </summary>
        public static List<AsmBaris> RawDataPerbaris;
        #endregion variabel_global
    }
    #endregion Fungsi_Global
}
