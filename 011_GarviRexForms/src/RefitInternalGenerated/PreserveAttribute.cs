using System;

namespace GarviRex.Forms.RefitInternalGenerated
{
    /// <summary>
    /// Marks the generated Refit clients so the linker keeps them and their members.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    sealed class PreserveAttribute : Attribute
    {
    }
}
