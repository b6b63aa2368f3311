/*
 * Bit flags for repeater spacing: Outer is Top|Bottom (3), and Full adds Inner (7).
 */
using System;

namespace GarviRex.Forms.Controls.Views
{
    [Flags]
    public enum RepeaterSpacerType
    {
        None = 0b_0000_0000,
        Top = 0b_0000_0001,
        Bottom = 0b_0000_0010,
        Inner = 0b_0000_0100,
        Outer = 0b_0000_0011,
        Full = 0b_0000_0111
    }
}
