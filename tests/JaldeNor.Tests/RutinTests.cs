using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace JaldeNor.Tests
{
    // The program and module text as Project.compile_avr / compile_modul join it, from every part
    // that runs without WPF, assembled by avra as AV.bin through AVR_CODE.compile.
    public class RutinTests : IDisposable
    {
        // What reads Project (Setting_awal, the input scans, Interupsi, Online) and the Modbus
        // routines (MODBUS) are stood in for by their labels.
        const string Pengganti = "IRQ_Timer_1ms:\nIRQ_Timer_2ms_modbus:\nIRQ_Rx_complete:\nINT_TIDAK_TERPAKAI: reti\nKirim_32_byte_Sram:\nCek_modbus_Query: ret";

        static RutinTests()
        {
            // AVR_CODE.compile passes Windows paths: MONO_IOMAP=all (.ci/run) maps them for the
            // program, this script for avra.
            string av = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AV.bin");
            File.WriteAllText(av, "#!/bin/sh\nfor a; do set -- \"$@\" \"$(printf %s \"$a\" | tr '\\\\' /)\"; shift; done\nexec avra \"$@\"\n");
            Process.Start("chmod", "+x \"" + av + "\"").WaitForExit();
            code.alamat_data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/";
            PetaMemori.DateTime = 0x0400;
            PetaMemori.Analog = 0x0420;
        }

        public void Dispose()
        {
            if (Directory.Exists(code.alamat_data)) Directory.Delete(code.alamat_data, true);
        }

        static int Rakit(bool modul, params string[] bagian)
        {
            string teks = code.CrLF;
            code.adds(ref teks, new List<string>(bagian));
            return (modul ? AVR_CODE.compile_module(teks) : AVR_CODE.compile(teks)).Result;
        }

        [Theory]
        [InlineData(128)]
        [InlineData(328)]
        public void Program_PLC_dirakit_tanpa_simbol_hilang(int mcu)
        {
            bool m128 = mcu == 128;
            Assert.Equal(0, Rakit(false,
                code.BacaResource(m128 ? "m128def.inc" : "m328Pdef.inc", "AVR"),
                STARTUP_AVR.BOOKING_SRAM(), STARTUP_AVR.Global_EQU(), STARTUP_AVR.Definisi_Register(),
                m128 ? STARTUP_AVR.Vector128() : STARTUP_AVR.Vector(),
                m128 ? AVR_CODE.Setup_PLC_Mega_v1() + AVR_CODE.Setup_PLC_Mega_v2() + AVR_CODE.Setup_PLC_Mega_v3() : AVR_CODE.Setup_PLC_Nano_v5(),
                m128 ? AVR_CODE.WDT_Mega_Seting() : AVR_CODE.WDT_Nano_Seting(),
                "main:", "call " + (m128 ? "Rutin_Analog128" : "Rutin_Analog328"), "call Rutin_BacaDs3231",
                m128 ? AVR_CODE.SaveIO_mega_v1() + AVR_CODE.SaveIO_mega_v2() + AVR_CODE.SaveIO_mega_v3() : AVR_CODE.SaveIO_nano_v5(),
                "jmp main",
                m128 ? Rutin_AVR.rutin_PWM_Freq128() + Rutin_AVR.Analog128() + Rutin_AVR.SPI() + Rutin_AVR.DOTMATRIX88()
                     : Rutin_AVR.rutin_PWM_Freq() + Rutin_AVR.Analog328(),
                Rutin_AVR.BacaDs3231(), Rutin_AVR.TWI(), Rutin_AVR.rutin_waktu(), Rutin_AVR.komunikasi(),
                Rutin_AVR.SCALE(), Rutin_AVR.Aritmatika(), Rutin_AVR.PID(), Rutin_AVR.Timer_Counter_SPWM(),
                Rutin_AVR.EEPROM(), Rutin_AVR.Lain(), Rutin_AVR.CRC(), Pengganti,
                AVR_CODE.ProjectByte(new byte[] { 1, 2, 3, 4, 5 })));
            Assert.True(File.Exists(code.alamat_data + "\\Obvovia\\Hasil.hex"));
        }

        [Theory]
        [InlineData(128)]
        [InlineData(328)]
        public void Firmware_modul_dirakit(int mcu)
        {
            bool m128 = mcu == 128;
            string rutin = m128 ? code_modul.rutin_modul128() : code_modul.rutin_modul328();
            Assert.Equal(0, Rakit(true,
                code.BacaResource(m128 ? "m128def.inc" : "m328Pdef.inc", "AVR"),
                code_modul.Global_EQU(), code_modul.BOOKING_SRAM(), STARTUP_AVR.Definisi_Register(),
                m128 ? code_modul.Vector128() : code_modul.Vector328(), ".equ SLAVE_ADRS = 8",
                m128 ? code_modul.WDT_Mega_Seting() : code_modul.WDT_Nano_Seting(),
                "main:", "call Rutin_Analog", code_modul.Baca_selisish_waktu(),
                m128 ? code_modul.main_code_mega() : code_modul.main_code_nano_V5(),
                "jmp main", rutin));
            // ii_reset_intr answers every slave event: TWSTO there would leave the slave unaddressed.
            Assert.DoesNotContain("1<<TWSTO", rutin);
        }

        [Fact]
        public void RTO_tanpa_daya_menyimpan_DN()
        {
            // A retentive timer keeps DN (bit 2) while its rung is off, until RST.
            string t = Rutin_AVR.Timer_Counter_SPWM();
            t = t.Substring(t.IndexOf("RTO_EN_False:"));
            Assert.DoesNotContain("\ncbr ax1, 0B00000100", t.Substring(0, t.IndexOf("rjmp RTO_End")));
        }

        [Fact]
        public void Tulis_twi_mengirim_byte_rendah_konstanta_dulu()
        {
            // TWIW puts a constant's LOW byte in data_module3 and its HIGH byte in data_module4.
            string t = Rutin_AVR.komunikasi();
            t = t.Substring(t.IndexOf("Tulis_twi:"));
            Assert.True(t.IndexOf("lds ac1, data_module3") < t.IndexOf("lds ac1, data_module4"));
        }

        [Fact]
        public void SaveIO_mega_v1_membiarkan_pull_up_PA6_PA7()
        {
            // Setup_PLC_Mega_v1 makes PA6 and PA7 inputs with pull-ups; the relays go out bit by bit.
            Assert.DoesNotContain("OUT PORTA", AVR_CODE.SaveIO_mega_v1().ToUpper());
        }

        [Fact]
        public void Kesalahan_rakit_sampai_ke_pemanggil()
        {
            Assert.NotEqual(0, Rakit(false, code.BacaResource("m328Pdef.inc", "AVR"), "call Tidak_ada"));
        }
    }
}
