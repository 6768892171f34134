/*
 * Names the logged channels as integers counted from zero, and lays out a Win32 notification
 * header and an open-file notification record at fixed byte offsets.
 */
namespace TalvaLor
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// GEAR_VOLTS is 0 and each later name takes the next value, so MARKER is 22 and DELTA is 23.
    /// </summary>
    public enum ChannelLabels
    {
        GEAR_VOLTS = 0,
        ENGINE_RPM,
        THROTTLE,
        CUT_REQUEST,
        BLIP_REQUEST,
        AIR_PRESSURE,
        PUMP_STATUS,
        GCU_SUPPLY_V,
        UP_PADDLE,
        DOWN_PADDLE,
        REVERSE_BUTTON,
        LIMP_HOME_MODE,
        CLUTCH,
        AUTO_MODE_UP_ACTIVE,
        AUTO_MODE_DOWN_ACTIVE,
        NEUTRAL_BUTTON,
        EMERGENCY,
        UP_ACTUATOR,
        DOWN_ACTUATOR,
        SHIFT_DECLINED,
        AUX_OUTPUT,
        ANALOGUE_PADDLE,
        MARKER,
        DELTA,
    };

    /// <summary>
    /// Fields step by four bytes after hWndFrom, so this layout fits a four-byte handle.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct NMHDR
    {
        [FieldOffset(0)]
        public IntPtr hWndFrom;
        [FieldOffset(4)]
        public ushort idFrom;
        [FieldOffset(8)]
        public ushort code;
    }

    [StructLayout(LayoutKind.Explicit)]
    internal struct OfNotify
    {
        [FieldOffset(0)]
        public NMHDR hdr;
        [FieldOffset(12)]
        public IntPtr ipOfn;
        [FieldOffset(16)]
        public IntPtr ipFile;
    }
}
