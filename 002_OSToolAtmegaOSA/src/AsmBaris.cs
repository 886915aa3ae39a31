/*
 * Holds one assembly source line and what the translation stages record on it, plus the enums that
 * classify its first word. Alamat_Label reads Label and ProgramCounter from these lines, and Rakit
 * prints ProgramCounter, HexCode and Text.
 */
using System.Collections.Generic;

namespace OSTool.Atmega.OSA
{
    /// <summary>
    /// Satu baris program asembli beserta hasil tiap tahap penerjemahan.
    /// </summary>
    public class AsmBaris
    {
        public int LineNumber { get; set; }
        public string Text { get; set; }
        public string Label { get; set; }
        public INSTRUKSI Instruksi { get; set; }
        public DIRECTIVE Pemandu { get; set; }
        public string Error_syntax { get; set; }
        public string Error_value { get; set; }
        public List<string> Pecahan_Kode { get; set; }
        public string Data_kedua_tanpa_spasi { get; set; } = string.Empty;
        /// <summary>
        /// Alamat_Label returns this value as a label's address, so it has to be filled in before
        /// any label is resolved.
        /// </summary>
        public int ProgramCounter { get; set; }
        /// <summary>
        /// Rakit prints only the lines whose HexCode is not null.
        /// </summary>
        public string HexCode { get; set; }
        public int JumlahByteHexCode { get; set; }
    }

    public enum DIRECTIVE
    {
        /// <summary>
        /// LAIN is what cari_DIRECTIVE returns for any word other than exactly ".DEF", ".EQU" or
        /// ".ORG".
        /// </summary>
        LAIN, DEF, EQU, ORG
    }

    public enum INSTRUKSI
    {
        /// <summary>
        /// cari_INSTRUKSI matches a word against these member names with Enum.IsDefined, which is
        /// case-sensitive, so a mnemonic must be in upper case. Any unknown word gives LAIN.
        /// </summary>
        LAIN,
        ADC, ADD, ADIW, AND, ANDI, ASR, BCLR, BLD, BRBC, BRBS, BRCC, BRCS, BREAK, BREQ, BRGE, BRHC, BRHS, BRID, BRIE,
        BRLO, BRLT, BRMI, BRNE, BRPL, BRSH, BRTC, BRTS, BRVC, BRVS, BSET, BST, CALL, CBI, CBR, CLC, CLH, CLI, CLN, CLR,
        CLS, CLT, CLV, CLZ, COM, CP, CPC, CPI, CPSE, DEC, EOR, FMUL, FMULS, FMULSU, ICALL, IJMP, IN, INC, JMP, LD, LDD,
        LDI, LDS, LPM, LSL, LSR, MOV, MOVW, MUL, MULS, MULSU, NEG, NOP, OR, ORI, OUT, POP, PUSH, RCALL, RET, RETI, RJMP,
        ROL, ROR, SBC, SBCI, SBI, SBIC, SBIS, SBIW, SBR, SBRC, SBRS, SEC, SEH, SEI, SEN, SER, SES, SET, SEV, SLEEP, ST,
        STD, STS, SUB, SUBI, SWAP, TST, WDR
    }
}
