/*
 * Checks the operand text of .DEF, .EQU and .ORG and returns an error message, or string.Empty on
 * success, using Penerjemah's register and number parsers. .DEF and .EQU also store the name in
 * Penerjemah's static dictionaries, so later lookups through Ambil_Register and Ambil_Angka
 * resolve it.
 */
namespace OSTool.Atmega.OSA
{
    /// <summary>
    /// Pemeriksa operand directive. CEK mengembalikan string.Empty bila benar;
    /// .DEF dan .EQU sekaligus mencatat namanya ke KamusDEF / KamusEQU.
    /// </summary>
    public static class Pemandu
    {
        public static class DEF
        {
            // "NAMA=R16"
            public static string CEK(string data)
            {
                // Split gives exactly two parts only when there is one '='. "A=B=C", or text with
                // no '=', fails. Nama_Valid rejects spaces and lower case, so the name must arrive
                // in upper case with no spaces.
                string[] bagian = data.Split('=');
                if (bagian.Length != 2 || !Penerjemah.Nama_Valid(bagian[0]))
                {
                    return ".DEF harus berbentuk nama = register";
                }
                if (!Penerjemah.Ambil_Register(bagian[1], out int reg))
                {
                    return "Register tidak dikenali: " + bagian[1];
                }
                // The indexer silently overwrites an earlier definition of the same name.
                // Ambil_Register checks KamusDEF first, so one .DEF can name another: "B=A" after
                // "A=R16" stores 16.
                Penerjemah.KamusDEF[bagian[0]] = reg;
                return string.Empty;
            }
        }

        public static class EQU
        {
            // "NAMA=0X0100"
            public static string CEK(string data)
            {
                string[] bagian = data.Split('=');
                if (bagian.Length != 2 || !Penerjemah.Nama_Valid(bagian[0]))
                {
                    return ".EQU harus berbentuk nama = nilai";
                }
                if (!Penerjemah.Ambil_Angka(bagian[1], out int nilai))
                {
                    return "Data tidak dikenali: " + bagian[1];
                }
                // As with .DEF, the value may be an earlier .EQU name, because Ambil_Angka looks
                // in KamusEQU before it parses digits.
                Penerjemah.KamusEQU[bagian[0]] = nilai;
                return string.Empty;
            }
        }

        public static class ORG
        {
            public static string CEK(string data)
            {
                return Penerjemah.Ambil_Angka(data, out _) ? string.Empty : "Data tidak dikenali: " + data;
            }

            public static int VAL(string data)
            {
                // The result is not checked. For text that Ambil_Angka rejects, this returns 0,
                // because nilai keeps the 0 that the failed TryGetValue gave it.
                Penerjemah.Ambil_Angka(data, out int nilai);
                return nilai;
            }
        }
    }
}
