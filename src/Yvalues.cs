/*
 * Holds one readout per logged channel for a graph cursor. FindYValues fills each channel's Value
 * at a cursor time from two sample indices, interpolating six channels with FindY and taking the
 * earlier sample for the gear number and the on/off channels; FindMinMaxYValues scans the samples
 * inside a time window and sets each channel's Min and Max. Every MinMaxValues object is created
 * once in the constructor and shared between its named property and the index list used by
 * GetValue and GetMinMax, so callers may keep references across updates. IsValid reports whether
 * the last FindYValues call had both indices in range.
 */
using System;
using System.Collections.Generic;

namespace TalvaLor
{
    public class Yvalues
    {
        private GraphData data;
        string[] lineLabels = new string[23];
        /// <summary>
        /// Gear number, reverse and error are kept out of the index list, so GetValue and GetMinMax
        /// cannot reach them; use their properties.
        /// </summary>
        private MinMaxValues gearNumber;
        private MinMaxValues gearVolts;
        private MinMaxValues engineRPM;
        private MinMaxValues throttlePercentage;
        private MinMaxValues cutRequest;
        private MinMaxValues blipRequest;
        private MinMaxValues airPressure;
        private MinMaxValues pumpStatus;
        private MinMaxValues gcuSupplyV;
        private MinMaxValues upPaddle;
        private MinMaxValues downPaddle;
        private MinMaxValues neutralButton;
        private MinMaxValues limpHomeMode;
        private MinMaxValues clutch;
        private MinMaxValues autoModeUpActive;
        private MinMaxValues autoModeDownActive;
        private MinMaxValues interlock;
        private MinMaxValues reverse;
        private MinMaxValues anError;
        private MinMaxValues emergency;
        private MinMaxValues upActuator;
        private MinMaxValues downActuator;
        private MinMaxValues shiftDeclined;
        private MinMaxValues auxOutput;

        private MinMaxValues analoguePaddle;

        /// <summary>
        /// Index order set by the constructor: 0 gear volts, 1 engine RPM, 2 throttle, 3 cut, 4
        /// blip, 5 air, 6 pump, 7 supply voltage, 8 up paddle, 9 down paddle, 10 neutral, 11 limp
        /// home, 12 clutch, 13 auto up, 14 auto down, 15 interlock, 16 emergency, 17 up actuator,
        /// 18 down actuator, 19 shift declined, 20 aux output, 21 analogue paddle.
        /// </summary>
        private List<MinMaxValues> values;

        /// <summary>
        /// Cleared at the start of each FindYValues call and by SetUp, and set only after every
        /// Value has been written.
        /// </summary>
        private bool isValid;
        private int PreviousGearNumber = 0;

        /// <summary>
        /// Write-only; replaces the whole array, so the 23-slot default is discarded.
        /// </summary>
        public string[] Linelabels
        {
            set
            {
                lineLabels = value;
            }
        }
        /// <summary>
        /// Each getter returns the instance made in the constructor, so a reference taken once
        /// keeps seeing later FindYValues and FindMinMaxYValues results.
        /// </summary>
        public MinMaxValues GearNumber
        {
            get
            {
                return gearNumber;
            }
        }
        public MinMaxValues GearVolts
        {
            get
            {
                return gearVolts;
            }
        }
        public MinMaxValues EngineRPM
        {
            get
            {
                return engineRPM;
            }
        }
        public MinMaxValues ThrottlePercentage
        {
            get
            {
                return throttlePercentage;
            }
        }
        public MinMaxValues CutRequest
        {
            get
            {
                return cutRequest;
            }
        }
        public MinMaxValues BlipRequest
        {
            get
            {
                return blipRequest;
            }
        }
        public MinMaxValues AirPressure
        {
            get
            {
                return airPressure;
            }
        }
        public MinMaxValues PumpStatus
        {
            get
            {
                return pumpStatus;
            }
        }
        public MinMaxValues GcuSupplyV
        {
            get
            {
                return gcuSupplyV;
            }
        }
        public MinMaxValues UpPaddle
        {
            get
            {
                return upPaddle;
            }
        }
        public MinMaxValues DownPaddle
        {
            get
            {
                return downPaddle;
            }
        }
        public MinMaxValues NeutralButton
        {
            get
            {
                return neutralButton;
            }
        }
        public MinMaxValues LimpHomeMode
        {
            get
            {
                return limpHomeMode;
            }
        }
        public MinMaxValues Clutch
        {
            get
            {
                return clutch;
            }
        }
        public MinMaxValues AutoModeUpActive
        {
            get
            {
                return autoModeUpActive;
            }
        }
        public MinMaxValues AutoModeDownActive
        {
            get
            {
                return autoModeDownActive;
            }
        }
        public MinMaxValues Interlock
        {
            get
            {
                return interlock;
            }
        }
        public MinMaxValues Reverse
        {
            get
            {
                return reverse;
            }
        }
        public MinMaxValues AnError
        {
            get
            {
                return anError;
            }
        }
        public MinMaxValues Emergency
        {
            get
            {
                return emergency;
            }
        }
        public MinMaxValues UpActuator
        {
            get
            {
                return upActuator;
            }
        }
        public MinMaxValues DownActuator
        {
            get
            {
                return downActuator;
            }
        }
        public MinMaxValues ShiftDeclined
        {
            get
            {
                return shiftDeclined;
            }
        }
        public MinMaxValues AuxOutput
        {
            get
            {
                return auxOutput;
            }
        }

        public MinMaxValues AnaloguePaddle
        {
            get { return analoguePaddle; }
        }

        /// <summary>
        /// False until FindYValues succeeds; while false the Values still hold what the last
        /// successful call wrote, or zero before any.
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
        }

        /// <summary>
        /// Each channel gets its own MinMaxValues; the list below holds the same objects, so writes
        /// through a named field are what GetValue reads.
        /// </summary>
        public Yvalues()
        {
            gearVolts = new MinMaxValues();
            engineRPM = new MinMaxValues();
            throttlePercentage = new MinMaxValues();
            cutRequest = new MinMaxValues();
            blipRequest = new MinMaxValues();
            airPressure = new MinMaxValues();
            pumpStatus = new MinMaxValues();
            gcuSupplyV = new MinMaxValues();
            upPaddle = new MinMaxValues();
            downPaddle = new MinMaxValues();
            neutralButton = new MinMaxValues();
            limpHomeMode = new MinMaxValues();
            clutch = new MinMaxValues();
            autoModeUpActive = new MinMaxValues();
            autoModeDownActive = new MinMaxValues();
            interlock = new MinMaxValues();
            reverse = new MinMaxValues();
            anError = new MinMaxValues();
            emergency = new MinMaxValues();
            upActuator = new MinMaxValues();
            downActuator = new MinMaxValues();
            shiftDeclined = new MinMaxValues();
            auxOutput = new MinMaxValues();
            gearNumber = new MinMaxValues();
            analoguePaddle = new MinMaxValues();

            // The order of these Add calls defines the indices used by GetValue and GetMinMax;
            // inserting a channel shifts every later index.
            values = new List<MinMaxValues>();
            values.Add(gearVolts);
            values.Add(engineRPM);
            values.Add(throttlePercentage);
            values.Add(cutRequest);
            values.Add(blipRequest);
            values.Add(airPressure);
            values.Add(pumpStatus);
            values.Add(gcuSupplyV);
            values.Add(upPaddle);
            values.Add(downPaddle);
            values.Add(neutralButton);
            values.Add(limpHomeMode);
            values.Add(clutch);
            values.Add(autoModeUpActive);
            values.Add(autoModeDownActive);
            values.Add(interlock);
            values.Add(emergency);
            values.Add(upActuator);
            values.Add(downActuator);
            values.Add(shiftDeclined);
            values.Add(auxOutput);
            values.Add(analoguePaddle);
        }

        /// <summary>
        /// Linear interpolation through (x1, y1) and (x2, y2) at xValue: x1 = 10, y1 = 100, x2 =
        /// 20, y2 = 300 gives slope 20, so xValue 15 returns 200 and xValue 25 extrapolates to 400.
        /// </summary>
        public double FindY(double xValue, double x1, double y1, double x2, double y2)
        {
            // Equal x values would divide by zero, so the first point's y is returned as is,
            // without the zero clamp below.
            if (x2 == x1)
            {
                return y1;
            }

            double slope = (y2 - y1) / (x2 - x1);  //deltaY/deltaX

            double temp = (xValue - x1) * slope + y1;
            // Negative results are raised to zero; with the points above, xValue 0 computes -100
            // and returns 0.
            if (temp < 0)
            {
                temp = 0;
            }

            return temp;
        }

        /// <summary>
        /// x1 and x2 are indices into data.InputData and xValue is a time on the TimeStamp axis;
        /// times between the two samples interpolate, times outside them extrapolate through FindY.
        /// </summary>
        public void FindYValues(double xValue, GraphData data, int x1, int x2)
        {
            isValid = false;
            // If either index is outside the list nothing is written, IsValid stays false and the
            // Values keep their previous contents; an empty InputData fails for any indices.
            if (x1 >= 0 && x1 < data.InputData.Count && x2 >= 0 && x2 < data.InputData.Count)
            {
                // The gear number comes from sample x1 without interpolation, so it steps instead
                // of sliding between gears.
                gearNumber.Value = data.InputData[x1].GearNo;
                // The next six channels are interpolated; RPM 4000 at t = 1.0 and 5000 at t = 2.0
                // reads 4500 at xValue 1.5.
                gearVolts.Value = FindY(xValue, data.InputData[x1].TimeStamp, data.InputData[x1].GearVolts, data.InputData[x2].TimeStamp, data.InputData[x2].GearVolts);
                engineRPM.Value = FindY(xValue, data.InputData[x1].TimeStamp, data.InputData[x1].RPM, data.InputData[x2].TimeStamp, data.InputData[x2].RPM);
                throttlePercentage.Value = FindY(xValue, data.InputData[x1].TimeStamp, data.InputData[x1].ThrottlePercentage, data.InputData[x2].TimeStamp, data.InputData[x2].ThrottlePercentage);
                airPressure.Value = FindY(xValue, data.InputData[x1].TimeStamp, data.InputData[x1].Air, data.InputData[x2].TimeStamp, data.InputData[x2].Air);
                gcuSupplyV.Value = FindY(xValue, data.InputData[x1].TimeStamp, data.InputData[x1].SupplyVoltage, data.InputData[x2].TimeStamp, data.InputData[x2].SupplyVoltage);
                analoguePaddle.Value = FindY(xValue, data.InputData[x1].TimeStamp, data.InputData[x1].AnaloguePaddle, data.InputData[x2].TimeStamp, data.InputData[x2].AnaloguePaddle);

                // On/off and state channels hold sample x1's value over the whole interval; a cut
                // flag going from 0 at x1 to 1 at x2 reads 0 for any xValue given with those
                // indices.
                cutRequest.Value = data.InputData[x1].Cut;
                blipRequest.Value = data.InputData[x1].Blip;
                pumpStatus.Value = data.InputData[x1].Pump;
                upPaddle.Value = data.InputData[x1].UpPaddle;
                downPaddle.Value = data.InputData[x1].DownPaddle;
                neutralButton.Value = data.InputData[x1].NeutralButton;
                limpHomeMode.Value = data.InputData[x1].LimpHomeMode;
                clutch.Value = data.InputData[x1].Clutch;
                autoModeUpActive.Value = data.InputData[x1].AutoModeUpActive;
                autoModeDownActive.Value = data.InputData[x1].AutoModeDownActive;
                interlock.Value = data.InputData[x1].Interlock;
                emergency.Value = data.InputData[x1].Emergency;
                upActuator.Value = data.InputData[x1].UpActuator;
                downActuator.Value = data.InputData[x1].DownActuator;
                shiftDeclined.Value = data.InputData[x1].ShiftDeclined;
                auxOutput.Value = data.InputData[x1].AuxOutput;

                isValid = true;
            }
        }

        /// <summary>
        /// Only stores the data; FindYValues and FindMinMaxYValues read the GraphData passed to
        /// them.
        /// </summary>
        public void SetUp(GraphData GraphData)
        {
            this.data = GraphData;
            // Clearing IsValid keeps a readout from earlier data from being reported as valid for
            // the new data.
            isValid = false;
        }

        /// <summary>
        /// Index follows the constructor's list order, 0 to 21; anything outside that range makes
        /// List&lt;T&gt; throw ArgumentOutOfRangeException.
        /// </summary>
        public double GetValue(int index)
        {
            return values[index].Value;
        }

        /// <summary>
        /// Returns the shared object, not a copy, so the caller sees later updates and its writes
        /// change this readout.
        /// </summary>
        public MinMaxValues GetMinMax(int index)
        {
            return values[index];
        }

        /// <summary>
        /// Computes each channel's Min and Max over the samples with xmin &lt;= TimeStamp &lt;
        /// xmax.
        /// </summary>
        public void FindMinMaxYValues(GraphData data, double xmin, double xmax)
        {
            // Min starts at double.MaxValue and Max at double.MinValue so the first sample in the
            // window replaces both; if no sample falls in the window they stay there, leaving Min
            // greater than Max.
            gearNumber.Min = double.MaxValue;
            gearVolts.Min = double.MaxValue;
            engineRPM.Min = double.MaxValue;
            throttlePercentage.Min = double.MaxValue;
            cutRequest.Min = double.MaxValue;
            blipRequest.Min = double.MaxValue;
            airPressure.Min = double.MaxValue;
            pumpStatus.Min = double.MaxValue;
            gcuSupplyV.Min = double.MaxValue;
            upPaddle.Min = double.MaxValue;
            downPaddle.Min = double.MaxValue;
            neutralButton.Min = double.MaxValue;
            limpHomeMode.Min = double.MaxValue;
            clutch.Min = double.MaxValue;
            autoModeUpActive.Min = double.MaxValue;
            autoModeDownActive.Min = double.MaxValue;
            interlock.Min = double.MaxValue;
            reverse.Min = double.MaxValue;
            anError.Min = double.MaxValue;
            emergency.Min = double.MaxValue;
            upActuator.Min = double.MaxValue;
            downActuator.Min = double.MaxValue;
            shiftDeclined.Min = double.MaxValue;
            auxOutput.Min = double.MaxValue;
            analoguePaddle.Min = double.MaxValue;

            gearNumber.Max = double.MinValue;
            gearVolts.Max = double.MinValue;
            engineRPM.Max = double.MinValue;
            throttlePercentage.Max = double.MinValue;
            cutRequest.Max = double.MinValue;
            blipRequest.Max = double.MinValue;
            airPressure.Max = double.MinValue;
            pumpStatus.Max = double.MinValue;
            gcuSupplyV.Max = double.MinValue;
            upPaddle.Max = double.MinValue;
            downPaddle.Max = double.MinValue;
            neutralButton.Max = double.MinValue;
            limpHomeMode.Max = double.MinValue;
            clutch.Max = double.MinValue;
            autoModeUpActive.Max = double.MinValue;
            autoModeDownActive.Max = double.MinValue;
            interlock.Max = double.MinValue;
            reverse.Max = double.MinValue;
            anError.Max = double.MinValue;
            emergency.Max = double.MinValue;
            upActuator.Max = double.MinValue;
            downActuator.Max = double.MinValue;
            shiftDeclined.Max = double.MinValue;
            auxOutput.Max = double.MinValue;
            analoguePaddle.Max = double.MinValue;
            // Samples must be in rising time order, since the scan stops at the first timestamp
            // above xmax: timestamps 0, 1, 2, 3 with xmin 1 and xmax 2 count only the sample at 1;
            // the sample at 2 is neither counted nor ends the scan, and the one at 3 ends it.
            for (int i = 0; i < data.InputData.Count; i++)
            {
                // Samples before xmin are skipped without ending the loop.
                if (data.InputData[i].TimeStamp >= xmin && data.InputData[i].TimeStamp < xmax)
                {
                    // Each Math.Min keeps the smallest value seen so far; RPM samples 3000, 2500,
                    // 4100 leave Min 2500 here and Max 4100 below.
                    gearNumber.Min = Math.Min(data.InputData[i].GearNo, gearNumber.Min);
                    gearVolts.Min = Math.Min(data.InputData[i].GearVolts, gearVolts.Min);
                    engineRPM.Min = Math.Min(data.InputData[i].RPM, engineRPM.Min);
                    throttlePercentage.Min = Math.Min(data.InputData[i].ThrottlePercentage, throttlePercentage.Min);
                    cutRequest.Min = Math.Min(data.InputData[i].Cut, cutRequest.Min);
                    blipRequest.Min = Math.Min(data.InputData[i].Blip, blipRequest.Min);
                    airPressure.Min = Math.Min(data.InputData[i].Air, airPressure.Min);
                    pumpStatus.Min = Math.Min(data.InputData[i].Pump, pumpStatus.Min);
                    gcuSupplyV.Min = Math.Min(data.InputData[i].SupplyVoltage, gcuSupplyV.Min);
                    upPaddle.Min = Math.Min(data.InputData[i].UpPaddle, upPaddle.Min);
                    downPaddle.Min = Math.Min(data.InputData[i].DownPaddle, downPaddle.Min);
                    neutralButton.Min = Math.Min(data.InputData[i].NeutralButton, neutralButton.Min);
                    limpHomeMode.Min = Math.Min(data.InputData[i].LimpHomeMode, limpHomeMode.Min);
                    clutch.Min = Math.Min(data.InputData[i].Clutch, clutch.Min);
                    autoModeUpActive.Min = Math.Min(data.InputData[i].AutoModeUpActive, autoModeUpActive.Min);
                    autoModeDownActive.Min = Math.Min(data.InputData[i].AutoModeDownActive, autoModeDownActive.Min);
                    interlock.Min = Math.Min(data.InputData[i].Interlock, interlock.Min);
                    emergency.Min = Math.Min(data.InputData[i].Emergency, emergency.Min);
                    upActuator.Min = Math.Min(data.InputData[i].UpActuator, upActuator.Min);
                    downActuator.Min = Math.Min(data.InputData[i].DownActuator, downActuator.Min);
                    shiftDeclined.Min = Math.Min(data.InputData[i].ShiftDeclined, shiftDeclined.Min);
                    auxOutput.Min = Math.Min(data.InputData[i].AuxOutput, auxOutput.Min);
                    analoguePaddle.Min = Math.Min(data.InputData[i].AnaloguePaddle, analoguePaddle.Min);

                    gearNumber.Max = Math.Max(data.InputData[i].GearNo, gearNumber.Max);
                    gearVolts.Max = Math.Max(data.InputData[i].GearVolts, gearVolts.Max);
                    engineRPM.Max = Math.Max(data.InputData[i].RPM, engineRPM.Max);
                    throttlePercentage.Max = Math.Max(data.InputData[i].ThrottlePercentage, throttlePercentage.Max);
                    cutRequest.Max = Math.Max(data.InputData[i].Cut, cutRequest.Max);
                    blipRequest.Max = Math.Max(data.InputData[i].Blip, blipRequest.Max);
                    airPressure.Max = Math.Max(data.InputData[i].Air, airPressure.Max);
                    pumpStatus.Max = Math.Max(data.InputData[i].Pump, pumpStatus.Max);
                    gcuSupplyV.Max = Math.Max(data.InputData[i].SupplyVoltage, gcuSupplyV.Max);
                    upPaddle.Max = Math.Max(data.InputData[i].UpPaddle, upPaddle.Max);
                    downPaddle.Max = Math.Max(data.InputData[i].DownPaddle, downPaddle.Max);
                    neutralButton.Max = Math.Max(data.InputData[i].NeutralButton, neutralButton.Max);
                    limpHomeMode.Max = Math.Max(data.InputData[i].LimpHomeMode, limpHomeMode.Max);
                    clutch.Max = Math.Max(data.InputData[i].Clutch, clutch.Max);
                    autoModeUpActive.Max = Math.Max(data.InputData[i].AutoModeUpActive, autoModeUpActive.Max);
                    autoModeDownActive.Max = Math.Max(data.InputData[i].AutoModeDownActive, autoModeDownActive.Max);
                    interlock.Max = Math.Max(data.InputData[i].Interlock, interlock.Max);
                    emergency.Max = Math.Max(data.InputData[i].Emergency, emergency.Max);
                    upActuator.Max = Math.Max(data.InputData[i].UpActuator, upActuator.Max);
                    downActuator.Max = Math.Max(data.InputData[i].DownActuator, downActuator.Max);
                    shiftDeclined.Max = Math.Max(data.InputData[i].ShiftDeclined, shiftDeclined.Max);
                    auxOutput.Max = Math.Max(data.InputData[i].AuxOutput, auxOutput.Max);
                    analoguePaddle.Max = Math.Max(data.InputData[i].AnaloguePaddle, analoguePaddle.Max);
                }
                else if (data.InputData[i].TimeStamp > xmax)
                {
                    // Min and Max already hold the window's results, so returning early loses
                    // nothing.
                    return;
                }
            }
        }

        /// <summary>
        /// Plain holder with public fields: Value is written by FindYValues, Min and Max by
        /// FindMinMaxYValues, each independently of the others.
        /// </summary>
        public class MinMaxValues
        {
            public double Min;
            public double Max;
            public double Value;
        }
    }
}
