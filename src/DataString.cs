/*
 * Turns one comma-separated telemetry line into a DataString record. FromString splits the line,
 * pads it to 26 fields, and parses the fields in a fixed order. The timestamp and lap must be
 * valid, or the whole line is rejected with null. Every later field that fails to parse or falls
 * outside its range is reset to 0, and parsing goes on. On/off fields are then scaled from 0/1 to
 * 0/100, and the channel values are copied into the Value dictionary keyed by ChannelLabels, next
 * to the typed properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;

namespace TalvaLor
{
    /// <summary>
    /// One sample of the logged channels, normally built by FromString. The public setters change a
    /// field without touching Value, so after a setter runs, the matching Value entry still holds
    /// the number FromString stored.
    /// </summary>
    public class DataString
    {
        /// <summary>
        /// A NumberFormatInfo built with its constructor is culture-independent, and its decimal
        /// separator is set to '.', so forgivingDoubleTryParse reads "12.5" the same way on every
        /// machine. It is static and shared by every parse.
        /// </summary>
        private static NumberFormatInfo nfi =  new NumberFormatInfo() { NumberDecimalSeparator = "." };

        /// <summary>
        /// The backing fields are protected fields because FromString passes them straight to
        /// TryParse as out arguments, which a property cannot be. The timestamp is the first field
        /// of a line and is required: if it does not parse, FromString returns null.
        /// </summary>
        protected double  timeStamp;
        public double TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }
        
        /// <summary>
        /// Second field of a line. It must parse as an integer that is zero or more, or the whole
        /// line is rejected.
        /// </summary>
        protected int lap;
        public int Lap
        {
            get { return lap; }
            set { lap = value; }
        }

        /// <summary>
        /// Third field. It is kept only for 0 to 7 or for 15; any other value becomes 0. It is not
        /// copied into Value, so callers read it through GearNo.
        /// </summary>
        protected int gearNo;
        public int GearNo 
        {
            get { return gearNo; }
            set { gearNo = value; }
        }

        /// <summary>
        /// Accepted from 0 up to but not including 5.0, so a reading of exactly 5.0 is reset to 0.
        /// </summary>
        protected double gearVolts;
        public double GearVolts
        {
            get { return gearVolts; }
            set { gearVolts = value; }
        }

        /// <summary>
        /// Accepted from 0 to 15000 inclusive. Anything outside that range, or unparseable, becomes
        /// 0.
        /// </summary>
        protected double  rpm;
        public double  RPM
        {
            get { return rpm; }
            set { rpm = value; }
        }
        protected int  throttlePercentage;
        public int  ThrottlePercentage
        {
            get { return throttlePercentage; }
            set { throttlePercentage = value; }
        }

        /// <summary>
        /// Cut and the other on/off fields are accepted only as 0 or 1, then multiplied by 100.
        /// After FromString they hold 0 or 100, not 0 or 1.
        /// </summary>
        protected int cut;
        public int Cut
        {
            get { return cut; }
            set { cut = value; }
        }

        protected int blip;
        public int Blip
        {
            get { return blip; }
            set { blip = value; }
        }

        /// <summary>
        /// Accepted from 0 to 200. Unlike the on/off fields, it is not scaled.
        /// </summary>
        protected int air;
        public int Air
        {
            get { return air; }
            set { air = value; }
        }

        protected int pump;
        public int Pump
        {
            get { return pump; }
            set { pump = value; }
        }

        /// <summary>
        /// Accepted from 0 to 15.0 inclusive.
        /// </summary>
        protected double supplyVoltage;
        public double SupplyVoltage
        {
            get { return supplyVoltage; }
            set { supplyVoltage = value; }
        }

        protected int upPaddle;
        public int UpPaddle
        {
            get { return upPaddle; }
            set { upPaddle = value; }
        }

        protected int downPaddle;
        public int DownPaddle
        {
            get { return downPaddle; }
            set { downPaddle = value; }
        }

        protected int neutralButton;
        public int NeutralButton
        {
            get { return neutralButton; }
            set { neutralButton = value; }
        }

        protected int limpHomeMode;
        public int LimpHomeMode
        {
            get { return limpHomeMode; }
            set { limpHomeMode = value; }
        }

        protected int clutch;
        public int Clutch
        {
            get { return clutch; }
            set { clutch = value; }
        }

        protected int autoModeUpActive;
        public int AutoModeUpActive
        {
            get { return autoModeUpActive; }
            set { autoModeUpActive = value; }
        }

        protected int autoModeDownActive;
        public int AutoModeDownActive
        {
            get { return autoModeDownActive; }
            set { autoModeDownActive = value; }
        }

        protected int interlock;
        public int Interlock
        {
            get { return interlock; }
            set { interlock = value; }
        }

        protected int emergency;
        public int Emergency
        {
            get { return emergency; }
            set { emergency = value; }
        }

        protected int upActuator;
        public int UpActuator
        {
            get { return upActuator; }
            set { upActuator = value; }
        }

        protected int downActuator;
        public int DownActuator
        {
            get { return downActuator; }
            set { downActuator = value; }
        }

        protected int shiftDeclined;
        public int ShiftDeclined
        {
            get { return shiftDeclined; }
            set { shiftDeclined = value; }
        }

        protected int auxOutput;
        public int AuxOutput
        {
            get { return auxOutput; }
            set { auxOutput = value; }
        }

        /// <summary>
        /// Read from the 26th field (index 25) and accepted from 0 to 5.0 inclusive.
        /// </summary>
        protected double analoguePaddle;
        public double AnaloguePaddle
        {
            get { return analoguePaddle; }
            set { analoguePaddle = value; }
        }

        /// <summary>
        /// Starts empty and is filled only by FromString, so a DataString created with new has no
        /// entries.
        /// </summary>
        public Dictionary<ChannelLabels, double> Value;

        public DataString()
        {
            Value = new Dictionary<ChannelLabels, double>();
        }

        /// <summary>
        /// Replaces every character that is not a digit 0-9 with '.' before parsing, so stray
        /// characters turn into decimal points. For example, "12.5" stays as it is, "3x5" becomes
        /// "3.5", and "-2" becomes ".2", which reads as 0.2. Two replaced characters give two
        /// points and the parse fails. An empty field also fails.
        /// </summary>
        private static bool forgivingDoubleTryParse(string str, out double data)
        {
            String fixedString = Regex.Replace(str, @"[^0-9]", nfi.NumberDecimalSeparator);
            return double.TryParse(fixedString, NumberStyles.Number, nfi, out data);
        }

        /// <summary>
        /// Returns null only when the timestamp or lap is unusable. Otherwise it returns a record
        /// in which bad later fields are zeroed. Source must not be null, because Split is called
        /// on it.
        /// </summary>
        public static DataString FromString(string Source)
        {
            DataString Result = new DataString();

            bool success = true;
            // There are always 26 slots. Fields past the 26th are dropped, and missing trailing
            // fields become "0", which parses and passes every range check. For example, a
            // 10-field line yields zeros for fields 10 to 25.
            string[] splitParams = new string[26];

            string[] sourceParams = Source.Split(',');
            for (int i = 0; i < splitParams.Length; i++)
            {
                if (i < sourceParams.Length)
                {
                    splitParams[i] = sourceParams[i];
                }
                else 
                {
                    splitParams[i] = "0";
                }
            }

            if (splitParams.Length >= 24)
            {
                // The timestamp uses the forgiving parse, so a value with odd characters can still
                // be read, as long as no more than one decimal point results.
                success = forgivingDoubleTryParse(splitParams[0], out Result.timeStamp);

                if (success)
                {
                    success = int.TryParse(splitParams[1], out Result.lap)
                              && Result.lap >= 0;
                }

                // Only the timestamp and lap can reject the line. From here on, success is forced
                // back to true after each field.
                if (!success)
                {
                    return null;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[2], out Result.gearNo)
                              && (Result.gearNo == 15 || (Result.gearNo <= 7 && Result.gearNo >=0));
                }

                // Every later field follows this pattern: a parse failure or an out-of-range value
                // resets the field to 0 and sets success back to true. The reset is needed because
                // TryParse leaves an out-of-range number in the field, for example gear 9, which
                // would otherwise survive.
                if (!success)
                {
                    Result.gearNo = 0;
                    success = true;
                }

                if (success)
                {
                    success = (forgivingDoubleTryParse(splitParams[3], out Result.gearVolts)
                               && Result.gearVolts < 5.0
                               && Result.gearVolts >= 0.0);
                }

                if (!success)
                {
                    Result.gearVolts = 0;
                    success = true;
                }

                if (success)
                {
                    success = forgivingDoubleTryParse(splitParams[4], out Result.rpm)
                              && Result.rpm <= 15000.0
                              && Result.rpm >= 0.0;
                }

                if (!success)
                {
                    Result.rpm = 0.0;
                    success = true;
                }

                if (success)
                {
                    // Only a parse failure zeroes the throttle. A parsed number outside the range
                    // is clamped to 0 to 100 instead of rejected, so "120" gives 100 and "-5"
                    // gives 0.
                    success = int.TryParse(splitParams[5], out Result.throttlePercentage);
                    Result.throttlePercentage = Math.Min(100, Math.Max(Result.throttlePercentage, 0));
                }

                if (!success)
                {
                    Result.throttlePercentage = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[6], out Result.cut)
                              && Result.cut <= 1
                              && Result.cut >= 0;
                }

                if (!success)
                {
                    Result.cut = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[7], out Result.blip)
                              && Result.blip <= 1
                              && Result.blip >= 0;
                }

                if (!success)
                {
                    Result.blip = 0;
                    success = true;
                }

                if (success)
                {
                    // The air range is 0 to 200, unlike the neighbouring 0/1 fields.
                    success = int.TryParse(splitParams[8], out Result.air)
                              && Result.air <= 200
                              && Result.air >= 0;
                }

                if (!success)
                {
                    Result.air = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[9], out Result.pump)
                              && Result.pump <= 1
                              && Result.pump >= 0;
                }

                if (!success)
                {
                    Result.pump = 0;
                    success = true;
                }

                if (success)
                {
                    success = forgivingDoubleTryParse(splitParams[10], out Result.supplyVoltage)
                              && Result.supplyVoltage <= 15.0
                              && Result.supplyVoltage >= 0.0;
                }

                if (!success)
                {
                    Result.supplyVoltage = 0.0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[11], out Result.upPaddle)
                              && Result.upPaddle <= 1
                              && Result.upPaddle >= 0;
                }

                if (!success)
                {
                    Result.upPaddle = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[12], out Result.downPaddle)
                              && Result.downPaddle <= 1
                              && Result.downPaddle >= 0;
                }

                if (!success)
                {
                    Result.downPaddle = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[13], out Result.neutralButton)
                              && Result.neutralButton <= 1
                              && Result.neutralButton >= 0;
                }

                if (!success)
                {
                    Result.neutralButton = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[14], out Result.limpHomeMode)
                              && Result.limpHomeMode <= 1
                              && Result.limpHomeMode >= 0;
                }

                if (!success)
                {
                    Result.limpHomeMode = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[15], out Result.clutch)
                              && Result.clutch <= 1
                              && Result.clutch >= 0;
                }

                if (!success)
                {
                    Result.clutch = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[16], out Result.autoModeUpActive)
                              && Result.autoModeUpActive <= 1
                              && Result.autoModeUpActive >= 0;
                }

                if (!success)
                {
                    Result.autoModeUpActive = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[17], out Result.autoModeDownActive)
                              && Result.autoModeDownActive <= 1
                              && Result.autoModeDownActive >= 0;
                }

                if (!success)
                {
                    Result.autoModeDownActive = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[18], out Result.interlock)
                              && Result.interlock <= 1
                              && Result.interlock >= 0;
                }

                if (!success)
                {
                    Result.interlock = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[19], out Result.emergency)
                              && Result.emergency <= 1
                              && Result.emergency >= 0;
                }

                if (!success)
                {
                    Result.emergency = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[20], out Result.upActuator)
                              && Result.upActuator <= 1
                              && Result.upActuator >= 0;
                }

                if (!success)
                {
                    Result.upActuator = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[21], out Result.downActuator)
                              && Result.downActuator <= 1
                              && Result.downActuator >= 0;
                }

                if (!success)
                {
                    Result.downActuator = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[22], out Result.shiftDeclined)
                              && Result.shiftDeclined <= 1
                              && Result.shiftDeclined >= 0;
                }

                if (!success)
                {
                    Result.shiftDeclined = 0;
                    success = true;
                }

                if (success)
                {
                    success = int.TryParse(splitParams[23], out Result.auxOutput)
                              && Result.auxOutput <= 1
                              && Result.auxOutput >= 0;
                }

                if (!success)
                {
                    Result.auxOutput = 0;
                    success = true;
                }

                if (splitParams.Length > 24)
                {
                    if (success)
                    {
                        // Index 24 is not read. The analogue paddle comes from index 25.
                        success = forgivingDoubleTryParse(splitParams[25], out Result.analoguePaddle)
                              && Result.analoguePaddle <= 5.0
                              && Result.analoguePaddle >= 0.0;
                    }

                    if (!success)
                    {
                        Result.analoguePaddle = 0.0;
                        success = true;
                    }
                }
            }

            if (success)
            {
                // Scales each 0/1 field to 0 or 100, putting them on the same scale as the
                // throttle percentage. This must run before the Value copies below, which store
                // the scaled numbers; air is not scaled.
                Result.Cut = Result.Cut * 100;
                Result.Blip = Result.Blip * 100;
                Result.Pump = Result.Pump * 100;
                Result.UpPaddle = Result.UpPaddle * 100;
                Result.DownPaddle = Result.DownPaddle * 100;
                Result.NeutralButton = Result.NeutralButton * 100;
                Result.LimpHomeMode = Result.LimpHomeMode * 100;
                Result.Clutch = Result.Clutch * 100;
                Result.AutoModeDownActive = Result.AutoModeDownActive * 100;
                Result.AutoModeUpActive = Result.AutoModeUpActive * 100;
                Result.Interlock = Result.Interlock * 100;
                Result.Emergency = Result.Emergency * 100;
                Result.UpActuator = Result.UpActuator * 100;
                Result.DownActuator = Result.DownActuator * 100;
                Result.ShiftDeclined = Result.ShiftDeclined * 100;
                Result.AuxOutput = Result.AuxOutput * 100;

                // Stores the channels as doubles. GearNo and TimeStamp are not included here.
                Result.Value[ChannelLabels.GEAR_VOLTS] = Result.gearVolts;
                Result.Value[ChannelLabels.ENGINE_RPM] = Result.rpm;
                Result.Value[ChannelLabels.THROTTLE] = Result.throttlePercentage;
                Result.Value[ChannelLabels.CUT_REQUEST] = Result.cut;
                Result.Value[ChannelLabels.BLIP_REQUEST] = Result.blip;
                Result.Value[ChannelLabels.AIR_PRESSURE] = Result.air;
                Result.Value[ChannelLabels.PUMP_STATUS] = Result.pump;
                Result.Value[ChannelLabels.GCU_SUPPLY_V] = Result.supplyVoltage;
                Result.Value[ChannelLabels.UP_PADDLE] = Result.upPaddle;
                Result.Value[ChannelLabels.DOWN_PADDLE] = Result.downPaddle;
                // The neutralButton field, read from the 14th field, is stored under
                // REVERSE_BUTTON. Code reading Value must use this key for it.
                Result.Value[ChannelLabels.REVERSE_BUTTON] = Result.neutralButton;
                Result.Value[ChannelLabels.LIMP_HOME_MODE] = Result.limpHomeMode;
                Result.Value[ChannelLabels.CLUTCH] = Result.clutch;
                Result.Value[ChannelLabels.AUTO_MODE_UP_ACTIVE] = Result.autoModeUpActive;
                Result.Value[ChannelLabels.AUTO_MODE_DOWN_ACTIVE] = Result.autoModeDownActive;
                // The interlock field, read from the 19th field, is stored under NEUTRAL_BUTTON,
                // not under its own name.
                Result.Value[ChannelLabels.NEUTRAL_BUTTON] = Result.interlock;
                Result.Value[ChannelLabels.EMERGENCY] = Result.emergency;
                Result.Value[ChannelLabels.UP_ACTUATOR] = Result.upActuator;
                Result.Value[ChannelLabels.DOWN_ACTUATOR] = Result.downActuator;
                Result.Value[ChannelLabels.SHIFT_DECLINED] = Result.shiftDeclined;
                Result.Value[ChannelLabels.AUX_OUTPUT] = Result.auxOutput;
                // The lap number is stored under the MARKER key.
                Result.Value[ChannelLabels.MARKER] = Result.lap;
                Result.Value[ChannelLabels.ANALOGUE_PADDLE] = Result.analoguePaddle;
                return Result;
            }
            return null;
        }
 
    }
}
