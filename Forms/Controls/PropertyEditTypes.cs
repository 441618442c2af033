/*
 * Declares a public enum of sixteen edit kinds with implicit values 0 to 15, so None is also the
 * default value.
 */
using System;
using System.Windows.Forms;
namespace Evmenex.DMC.IDE.Forms.Controls
{
    public enum PropertyEditTypes
    {
        None,
        Bool,
        Double,
        Int,
        Direction,
        PosMode,
        PosSrc,
        HomeSpeedMode,
        HomeMode,
        HomeModeEx,
        LatchLogic,
        LatchLogicEx,
        LatchMode,
        PWMFollowMode,
        EncExMode,
        ADMode
    }

}
