/*
 * Holds the SRAM address of each data area the generated code uses, as mutable static fields.
 * update_alamat must be called with the target hardware before generators read fields such as
 * Relay. It places fixed internal areas from 512 upward and puts hardware areas at that hardware's
 * offsets above Penampungan_Data.
 */
using OTSMVVM;
using System;

namespace JaldeNor
{
    public static class PetaMemori
    {
        public static int Public_Status;
        public static int Req_Code;
        public static int Timer_pointer;
        public static int SPWM_pointer;
        public static int CRC_Halaman;
        public static int CRC_Jumlah_Data;
        public static int CRC_Hasil_Hi;
        public static int CRC_Hasil_Lo;
        public static int Cadangan;
        public static int PinState;
        public static int Xstate;
        public static int CabangState;
        public static int OneShootState;
        public static int Aritmatika;
        public static int Error_Definition;
        public static int Switch;
        public static int Relay;
        public static int Binary;
        public static int Integer;
        public static int Analog;
        public static int EEPROM;
        public static int DateTime;
        public static int Long;
        public static int Timer;
        public static int Counter;
        public static int SPWM;
        public static int Scan_Time;
        public static int Batas;

        /// <summary>
        /// Lays the internal areas end to end: PinState at 515, Xstate after PinState's 8 bytes at
        /// 523, and CabangState after 2 more at 525. Req_Code, Timer_pointer and the other
        /// fixed-area fields are not assigned in this class and keep their default 0.
        /// </summary>
        static void update_halaman_internal()
        {
            Public_Status = 512;
            PinState = 515;
            Xstate = PinState + nPinState;
            CabangState = Xstate + nXstate;
        }
        /// <summary>
        /// Each hardware area is Penampungan_Data plus that hardware's offset, so a Relay offset of
        /// 4 gives 260. Within this class these fields are set only here: they read 0 until the
        /// first call, and a later call for other hardware overwrites them all.
        /// </summary>
        public static void update_alamat(Hardware xhardware)
        {
            update_halaman_internal();
            Relay = Penampungan_Data + xhardware.Relay;
            Switch = Penampungan_Data + xhardware.Switch;
            Binary = Penampungan_Data + xhardware.Binary;
            Integer = Penampungan_Data + xhardware.Integer;
            Timer = Penampungan_Data + xhardware.Timer;
            Counter = Penampungan_Data + xhardware.Counter;
            SPWM = Penampungan_Data + xhardware.SPWM;
            Analog = Penampungan_Data + xhardware.Analog;
            DateTime = Penampungan_Data + xhardware.DateTime;
            Long = Penampungan_Data + xhardware.Long;
            Batas = Penampungan_Data + xhardware.Batas;
        }
        /// <summary>
        /// Penampungan_Data is the base of the hardware areas and is read at every update_alamat
        /// call, so a change takes effect on the next call. The n fields below hold area lengths.
        /// </summary>
        public static int Penampungan_Data = 256;
        public static int nPublic_Status = 1;
        public static int nReq_Code = 1;
        public static int nTimer_pointer = 8;
        public static int nSPWM_pointer = 8;
        public static int nCRC_Halaman = 1;
        public static int nCRC_Jumlah_Data = 1;
        public static int nCRC_Hasil_Hi = 1;
        public static int nCRC_Hasil_Lo = 1;
        public static int nPinState = 8;
        public static int nXstate = 2;
        public static int nCabangState = 8;
        public static int nOneShootState = 8;
        public static int nAritmatika = 8;
        public static int nError_Definition = 2;
    }
}
