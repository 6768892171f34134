/*
 * Loads a telemetry log file into header strings and a list of DataString records, and tracks the
 * range of every channel as records arrive. GReadFile reads the file line by line. A line starting
 * with a section marker such as "DATE:" or "DATA:" switches the current section, and the lines
 * that follow are stored according to it. Each data line goes through DataString.FromString. When
 * it is accepted, it is appended to InputData and folded into MinTime, MaxTime, MinDataValues and
 * MaxDataValues by SetUpMinMaxDataValues. A header-only mode stops at the data so the header can
 * be read without parsing records.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TalvaLor
{
    /// <summary>
    /// State accumulates across calls. Reading a second file on the same instance appends to
    /// InputData and Notes and extends the existing minimums and maximums instead of starting over.
    /// Date, Time, Car and TheEvent are overwritten only if the new file has those sections.
    /// </summary>
    public class GraphData
    {
        private string date;
        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        private string time;
        public string Time 
        {
            get { return time; }
            set { time = value; }
        }
        
        private string car;
        public string Car
        {
            get { return car; }
            set { car = value; }
        }

        private string theEvent;
        public string TheEvent 
        {
            get { return theEvent; }
            set { theEvent = value; }
        }

        private string notes; 
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        /// <summary>
        /// Accepted records in file order. Lines that FromString rejected are absent.
        /// </summary>
        private List<DataString> inputData;
        public List<DataString> InputData
        {
            get { return inputData; }
        }

        /// <summary>
        /// Timestamp of the first accepted record; it is 0 until a record is read.
        /// </summary>
        private double minTime;
        public double MinTime
        {
            get { return minTime; }
        }

        /// <summary>
        /// Timestamp of the most recent accepted record, taken without comparison. It is the
        /// largest stamp only when timestamps rise through the file.
        /// </summary>
        private double maxTime;
        public double MaxTime
        {
            get { return maxTime; }
        }

        /// <summary>
        /// Holds 22 slots, one per channel, in this order: gear volts, RPM, throttle, cut, blip,
        /// air, pump, supply voltage, up paddle, down paddle, neutral button, limp home, clutch,
        /// auto up, auto down, interlock, emergency, up actuator, down actuator, shift declined,
        /// aux output, analogue paddle. On/off channels hold the scaled values 0 or 100. Every slot
        /// is 0 before the first record.
        /// </summary>
        private double[] minDataValues;
        public double[] MinDataValues
        {
            get { return minDataValues; }
        }

        /// <summary>
        /// Uses the same slot order as MinDataValues.
        /// </summary>
        private double[] maxDataValues;
        public double[] MaxDataValues
        {
            get { return maxDataValues; }
        }
        
        /// <summary>
        /// True until the first record seeds every minimum and maximum. It is never set back to
        /// true, which is why ranges carry over into a later file.
        /// </summary>
        private bool FirstDataPoint;

        /// <summary>
        /// Set only when GReadFile completes without an exception; null before then.
        /// </summary>
        private string fileName;

        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// The current section decides where each plain line goes. CONFIG lines are read but stored
        /// nowhere.
        /// </summary>
        public enum DataInType
        {
            INVALID,
            DATE,
            TIME,
            CAR,
            EVENT,
            NOTES,
            DATA,
            CONFIG,
            COMMENT
        };


        /// <summary>
        /// The strings start empty rather than null, so Notes can be appended to directly.
        /// </summary>
        public GraphData()
        {
            date = "";
            time = "";
            car = "";
            theEvent = "";
            notes = "";
            inputData = new List<DataString>();
            minDataValues = new double[22];
            maxDataValues = new double[22];
            FirstDataPoint = true;
        }

        /// <summary>
        /// Answers by trying to open the file for reading. It returns true when the file opens and
        /// false on any exception, so a file that exists but cannot be opened also gives false. The
        /// reader is disposed at once.
        /// </summary>
        public bool FileExists(String filename)
        {
            try 
            { 
                using (StreamReader sr = new StreamReader(filename)) 
                {
                    return true;
                }
            }
            catch(Exception e)
            {
                return false;
            }

        }

        /// <summary>
        /// Reads the whole file, including the data records.
        /// </summary>
        public bool GReadFile(string GFile)
        {
            return GReadFile(GFile, false);
        }

        /// <summary>
        /// Returns false when the file cannot be opened or when any exception occurs while reading.
        /// Lines rejected by FromString do not cause a false result; they are simply left out. With
        /// justHeaderInfo set, records are not parsed and reading stops when the data section
        /// begins.
        /// </summary>
        public bool GReadFile(string GFile, bool justHeaderInfo)
        {
            DataInType input = DataInType.INVALID;
            try
            {
                StreamReader sr = new StreamReader(GFile);

                if (sr != null)
                {
                    // Lines before any marker are treated as data, so a file with no header is
                    // read as plain records.
                    input = DataInType.DATA;

                    String line;
                    bool errorFound;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!String.IsNullOrEmpty(line))
                        {
                            errorFound = false;

                            // The marker line only switches the section, and any text after the
                            // marker on that same line is ignored. The value comes from the lines
                            // that follow: "CAR:" on one line and "Team A" on the next sets Car to
                            // "Team A".
                            if (line.StartsWith("[ecuConfig]"))
                            {
                                input = DataInType.CONFIG;
                            }
                            else if (line.StartsWith("DATA:"))
                            {
                                input = DataInType.DATA;
                            }
                            else if (line.StartsWith("DATE:"))
                            {
                                input = DataInType.DATE;
                            }
                            else if (line.StartsWith("TIME:"))
                            {
                                input = DataInType.TIME;
                            }
                            else if (line.StartsWith("CAR:"))
                            {
                                input = DataInType.CAR;
                            }
                            else if (line.StartsWith("EVENT:"))
                            {
                                input = DataInType.EVENT;
                            }
                            else if (line.StartsWith("NOTES:"))
                            {
                                input = DataInType.NOTES;
                            }
                            else if (line.StartsWith(";"))
                            {
                                // comment
                            }
                            else
                            {
                                // CAR, DATE, EVENT and TIME keep only the last line of their
                                // section. NOTES keeps every line, each ending with CRLF. CONFIG
                                // has no case, so its lines are dropped.
                                switch (input)
                                {
                                    case DataInType.CAR:
                                        this.car = line;
                                        break;
                                    case DataInType.DATA:
                                        if (!justHeaderInfo)
                                        {
                                            DataString NewData = DataString.FromString(line);
                                            // A null result means the timestamp or lap was
                                            // unusable. The line is skipped and reading continues
                                            // with the next one.
                                            if (NewData == null)
                                            {
                                                errorFound = true;
                                                break;
                                            }

                                            inputData.Add(NewData);
                                            // Called only for accepted records, so the ranges
                                            // cover exactly what is in InputData.
                                            SetUpMinMaxDataValues(NewData);
                                        }
                                        break;
                                    case DataInType.DATE:
                                        this.date = line;
                                        break;
                                    case DataInType.EVENT:
                                        this.theEvent = line;
                                        break;
                                    case DataInType.NOTES:
                                        this.notes = this.notes + line + "\r\n";
                                        break;
                                    case DataInType.TIME:
                                        this.time = line;
                                        break;
                                }
                            }

                            // In header-only mode, this ends the loop at the first non-comment
                            // line of the DATA section. That line is the "DATA:" marker itself,
                            // because the section switches on that line. A file without markers
                            // stops at its first non-comment line. Because break only leaves the
                            // loop, Close below still runs.
                            if (justHeaderInfo && input == DataInType.DATA && !line.StartsWith(";"))
                            {
                                break;
                            }
                        }
                    }
                    sr.Close();
                }
            }
            catch (Exception e)
            {
                return false;
            }
            if (input == DataInType.INVALID)
            {
                return false;
            }
            // Set only on success, so FileName names the last file read successfully, in either
            // mode.
            fileName = GFile;
            return true;
        }

        /// <summary>
        /// The first record seeds the times and every channel's minimum and maximum. Each later
        /// record widens a channel's range only by comparison: RPM values of 3000, 2500 and 4000
        /// give a minimum of 2500 and a maximum of 4000.
        /// </summary>
        private void SetUpMinMaxDataValues(DataString NewData)
        {
            if (FirstDataPoint == true)
            {
                FirstDataPoint = false;
                this.minTime = NewData.TimeStamp;
                this.maxTime = NewData.TimeStamp;
                this.minDataValues[0] = NewData.GearVolts;
                this.maxDataValues[0] = NewData.GearVolts;
                this.minDataValues[1] = NewData.RPM;
                this.maxDataValues[1] = NewData.RPM;
                this.minDataValues[2] = NewData.ThrottlePercentage;
                this.maxDataValues[2] = NewData.ThrottlePercentage;
                this.minDataValues[3] = NewData.Cut;
                this.maxDataValues[3] = NewData.Cut;
                this.minDataValues[4] = NewData.Blip;
                this.maxDataValues[4] = NewData.Blip;
                this.minDataValues[5] = NewData.Air;
                this.maxDataValues[5] = NewData.Air;
                this.minDataValues[6] = NewData.Pump;
                this.maxDataValues[6] = NewData.Pump;
                this.minDataValues[7] = NewData.SupplyVoltage;
                this.maxDataValues[7] = NewData.SupplyVoltage;
                this.minDataValues[8] = NewData.UpPaddle;
                this.maxDataValues[8] = NewData.UpPaddle;
                this.minDataValues[9] = NewData.DownPaddle;
                this.maxDataValues[9] = NewData.DownPaddle;
                this.minDataValues[10] = NewData.NeutralButton;
                this.maxDataValues[10] = NewData.NeutralButton;
                this.minDataValues[11] = NewData.LimpHomeMode;
                this.maxDataValues[11] = NewData.LimpHomeMode;
                this.minDataValues[12] = NewData.Clutch;
                this.maxDataValues[12] = NewData.Clutch;
                this.minDataValues[13] = NewData.AutoModeUpActive;
                this.maxDataValues[13] = NewData.AutoModeUpActive;
                this.minDataValues[14] = NewData.AutoModeDownActive;
                this.maxDataValues[14] = NewData.AutoModeDownActive;
                this.minDataValues[15] = NewData.Interlock;
                this.maxDataValues[15] = NewData.Interlock;
                this.minDataValues[16] = NewData.Emergency;
                this.maxDataValues[16] = NewData.Emergency;
                this.minDataValues[17] = NewData.UpActuator;
                this.maxDataValues[17] = NewData.UpActuator;
                this.minDataValues[18] = NewData.DownActuator;
                this.maxDataValues[18] = NewData.DownActuator;
                this.minDataValues[19] = NewData.ShiftDeclined;
                this.maxDataValues[19] = NewData.ShiftDeclined;
                this.minDataValues[20] = NewData.AuxOutput;
                this.maxDataValues[20] = NewData.AuxOutput;
                this.minDataValues[21] = NewData.AnaloguePaddle;
                this.maxDataValues[21] = NewData.AnaloguePaddle;
            }
            else
            {
                this.maxTime = NewData.TimeStamp;

                // Strict comparisons leave a slot unchanged when a new value equals the current
                // bound.
                if (this.minDataValues[0] > NewData.GearVolts)
                    this.minDataValues[0] = NewData.GearVolts;
                if (this.maxDataValues[0] < NewData.GearVolts)
                    this.maxDataValues[0] = NewData.GearVolts;

                if (this.minDataValues[1] > NewData.RPM)
                    this.minDataValues[1] = NewData.RPM;
                if (this.maxDataValues[1] < NewData.RPM)
                    this.maxDataValues[1] = NewData.RPM;

                if (this.minDataValues[2] > NewData.ThrottlePercentage)
                    this.minDataValues[2] = NewData.ThrottlePercentage;
                if (this.maxDataValues[2] < NewData.ThrottlePercentage)
                    this.maxDataValues[2] = NewData.ThrottlePercentage;

                if (this.minDataValues[3] > NewData.Cut)
                    this.minDataValues[3] = NewData.Cut;
                if (this.maxDataValues[3] < NewData.Cut)
                    this.maxDataValues[3] = NewData.Cut;

                if (this.minDataValues[4] > NewData.Blip)
                    this.minDataValues[4] = NewData.Blip;
                if (this.maxDataValues[4] < NewData.Blip)
                    this.maxDataValues[4] = NewData.Blip;

                if (this.minDataValues[5] > NewData.Air)
                    this.minDataValues[5] = NewData.Air;
                if (this.maxDataValues[5] < NewData.Air)
                    this.maxDataValues[5] = NewData.Air;

                if (this.minDataValues[6] > NewData.Pump)
                    this.minDataValues[6] = NewData.Pump;
                if (this.maxDataValues[6] < NewData.Pump)
                    this.maxDataValues[6] = NewData.Pump;

                if (this.minDataValues[7] > NewData.SupplyVoltage)
                    this.minDataValues[7] = NewData.SupplyVoltage;
                if (this.maxDataValues[7] < NewData.SupplyVoltage)
                    this.maxDataValues[7] = NewData.SupplyVoltage;

                if (this.minDataValues[8] > NewData.UpPaddle)
                    this.minDataValues[8] = NewData.UpPaddle;
                if (this.maxDataValues[8] < NewData.UpPaddle)
                    this.maxDataValues[8] = NewData.UpPaddle;

                if (this.minDataValues[9] > NewData.DownPaddle)
                    this.minDataValues[9] = NewData.DownPaddle;
                if (this.maxDataValues[9] < NewData.DownPaddle)
                    this.maxDataValues[9] = NewData.DownPaddle;

                if (this.minDataValues[10] > NewData.NeutralButton)
                    this.minDataValues[10] = NewData.NeutralButton;
                if (this.maxDataValues[10] < NewData.NeutralButton)
                    this.maxDataValues[10] = NewData.NeutralButton;

                if (this.minDataValues[11] > NewData.LimpHomeMode)
                    this.minDataValues[11] = NewData.LimpHomeMode;
                if (this.maxDataValues[11] < NewData.LimpHomeMode)
                    this.maxDataValues[11] = NewData.LimpHomeMode;

                if (this.minDataValues[12] > NewData.Clutch)
                    this.minDataValues[12] = NewData.Clutch;
                if (this.maxDataValues[12] < NewData.Clutch)
                    this.maxDataValues[12] = NewData.Clutch;

                if (this.minDataValues[13] > NewData.AutoModeUpActive)
                    this.minDataValues[13] = NewData.AutoModeUpActive;
                if (this.maxDataValues[13] < NewData.AutoModeUpActive)
                    this.maxDataValues[13] = NewData.AutoModeUpActive;

                if (this.minDataValues[14] > NewData.AutoModeDownActive)
                    this.minDataValues[14] = NewData.AutoModeDownActive;
                if (this.maxDataValues[14] < NewData.AutoModeDownActive)
                    this.maxDataValues[14] = NewData.AutoModeDownActive;

                if (this.minDataValues[15] > NewData.Interlock)
                    this.minDataValues[15] = NewData.Interlock;
                if (this.maxDataValues[15] < NewData.Interlock)
                    this.maxDataValues[15] = NewData.Interlock;

                if (this.minDataValues[16] > NewData.Emergency)
                    this.minDataValues[16] = NewData.Emergency;
                if (this.maxDataValues[16] < NewData.Emergency)
                    this.maxDataValues[16] = NewData.Emergency;

                if (this.minDataValues[17] > NewData.UpActuator)
                    this.minDataValues[17] = NewData.UpActuator;
                if (this.maxDataValues[17] < NewData.UpActuator)
                    this.maxDataValues[17] = NewData.UpActuator;

                if (this.minDataValues[18] > NewData.DownActuator)
                    this.minDataValues[18] = NewData.DownActuator;
                if (this.maxDataValues[18] < NewData.DownActuator)
                    this.maxDataValues[18] = NewData.DownActuator;

                if (this.minDataValues[19] > NewData.ShiftDeclined)
                    this.minDataValues[19] = NewData.ShiftDeclined;
                if (this.maxDataValues[19] < NewData.ShiftDeclined)
                    this.maxDataValues[19] = NewData.ShiftDeclined;

                if (this.minDataValues[20] > NewData.AuxOutput)
                    this.minDataValues[20] = NewData.AuxOutput;
                if (this.maxDataValues[20] < NewData.AuxOutput)
                    this.maxDataValues[20] = NewData.AuxOutput;

                // Slot 21 is 0 for records whose 26th field was missing or outside 0 to 5.0, so
                // files without that field show a range of 0 to 0.
                if (this.minDataValues[21] > NewData.AnaloguePaddle)
                    this.minDataValues[21] = NewData.AnaloguePaddle;
                if (this.maxDataValues[21] < NewData.AnaloguePaddle)
                    this.maxDataValues[21] = NewData.AnaloguePaddle;
            }
        }

    }
}
