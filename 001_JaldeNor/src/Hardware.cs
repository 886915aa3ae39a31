/*
 * Describes one board as a set of integer settings, most preset to fixed nonzero defaults, plus a
 * display name and an ImageSource picture. Each property wraps one private field, and its setter
 * stores only when the new value differs. Because no event is raised, that check does nothing
 * except skip a redundant store. Callers read and write the properties directly and in any order,
 * since no member depends on another.
 */
using System;using System.IO;using System.Linq;using System.Windows;using System.Windows.Media;using System.Windows.Media.Imaging;using System.Windows.Controls;using System.Windows.Shapes;

namespace JaldeNor
{
    /// <summary>
    /// Plain data holder for one board's description. It does not implement change notification, so
    /// WPF bindings read values once and do not see later changes. Nothing validates the values:
    /// negative or zero counts are stored as given. The memory areas start where STARTUP_AVR's
    /// .dseg leaves page 3 (0x0300) free, the same on every board; Name and Image_Source start
    /// null.
    /// </summary>
    public class Hardware
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                // String inequality compares contents rather than references, so assigning an
                // equal string built elsewhere skips the store.
                if(_Name!= value)
                {
                    _Name = value;
                }
            }
        }
        //--------------------------
        private int _Switch = 512;
        /// <summary>
        /// Defaults to 512 (0x200), the lowest preset. Relay and Binary follow in steps of 16, at
        /// 528 and 544.
        /// </summary>
        public int Switch
        {
            get { return _Switch; }
            set
            {
                if (_Switch != value)
                {
                    _Switch = value;
                }
            }
        }
        //--------------------------
        private int _Relay = 528;
        public int Relay
        {
            get { return _Relay; }
            set
            {
                if (_Relay != value)
                {
                    _Relay = value;
                }
            }
        }
        //--------------------------
        private int _Binary = 544;
        /// <summary>
        /// Binary's default of 544 plus 32 gives Integer's default of 576, so these two defaults
        /// are 32 apart.
        /// </summary>
        public int Binary
        {
            get { return _Binary; }
            set
            {
                if (_Binary != value)
                {
                    _Binary = value;
                }
            }
        }
        //--------------------------
        private int _Status;
        /// <summary>
        /// Has no initializer, so it starts at 0, as do Control, Float, PinState and MCU.
        /// </summary>
        public int Status
        {
            get { return _Status; }
            set
            {
                if (_Status != value)
                {
                    _Status = value;
                }
            }
        
        }
        //--------------------------
        private int _Timer = 832;
        /// <summary>
        /// The default of 832 (0x340) is 28 above DateTime's 804 and 192 below Counter's 1024.
        /// </summary>
        public int Timer
        {
            get { return _Timer; }
            set
            {
                if (_Timer != value)
                {
                    _Timer = value;
                }
            }
        }
        //--------------------------

        private int _Counter = 1024;
        /// <summary>
        /// The default of 1024 (0x400) is exactly twice Switch's default of 512.
        /// </summary>
        public int Counter
        {
            get { return _Counter; }
            set
            {
                if (_Counter != value)
                {
                    _Counter = value;
                }
            }
        }
        //--------------------------
        private int _SPWM = 1184;
        /// <summary>
        /// The default of 1184 is 160 above Counter's 1024 and 64 below Batas's 1248.
        /// </summary>
        public int SPWM
        {
            get { return _SPWM; }
            set
            {
                if (_SPWM != value)
                {
                    _SPWM = value;
                }
            }
        }

        //-------------------------

        private int _Integer = 576;
        public int Integer
        {
            get { return _Integer; }
            set
            {
                if (_Integer != value)
                {
                    _Integer = value;
                }
            }
        }
        //-------------------------
        private int _Analog = 800;
        /// <summary>
        /// Analog's 800 and DateTime's 804 are only 4 apart, the closest pair among the defaults.
        /// </summary>
        public int Analog
        {
            get { return _Analog; }
            set
            {
                if (_Analog != value)
                {
                    _Analog = value;
                }
            }
        }
        //-------------------------
        private int _DateTime = 804;
        public int DateTime
        {
            get { return _DateTime; }
            set
            {
                if (_DateTime != value)
                {
                    _DateTime = value;
                }
            }
        }
        //-------------------------
        private int _Control;
        public int Control
        {
            get { return _Control; }
            set
            {
                if (_Control != value)
                {
                    _Control = value;
                }
            }
        }
        //-------------------------
        private int _Long = 776;
        /// <summary>
        /// The default of 776 lies between Integer's 576 and Analog's 800, 24 below Analog.
        /// </summary>
        public int Long
        {
            get { return _Long; }
            set
            {
                if (_Long != value)
                {
                    _Long = value;
                }
            }
        }
        //-------------------------
        private int _Float;
        /// <summary>
        /// The property is typed int, so it holds only whole numbers, and it starts at 0.
        /// </summary>
        public int Float
        {
            get { return _Float; }
            set
            {
                if (_Float != value)
                {
                    _Float = value;
                }
            }
        }
        //-------------------------
        private int _PinState;
        public int PinState
        {
            get { return _PinState; }
            set
            {
                if (_PinState != value)
                {
                    _PinState = value;
                }
            }
        }
        //-------------------------
        private int _Batas = 1248;
        /// <summary>
        /// At 1248 (0x4E0), this is the largest preset default.
        /// </summary>
        public int Batas
        {
            get { return _Batas; }
            set
            {
                if (_Batas != value)
                {
                    _Batas = value;
                }
            }
        }
        //-------------------------
        private int _MCU;
        /// <summary>
        /// Starts at 0 and accepts any int, with no link to the other defaults.
        /// </summary>
        public int MCU
        {
            get { return _MCU; }
            set
            {
                if (_MCU != value)
                {
                    _MCU = value;
                }
            }
        }
        //-------------------------
        private ImageSource _Image_Source;
        public ImageSource Image_Source
        {
            get { return _Image_Source; }
            set
            {
                // Follows the same skip-when-equal pattern as the integer setters. With no
                // notification, assigning another image only changes what later reads return.
                if (_Image_Source != value)
                {
                    _Image_Source = value;
                }
            }
        }
    }
}
