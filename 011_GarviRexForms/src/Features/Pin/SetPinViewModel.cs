/*
 * Supplies a four-digit PinViewModel whose validator implements enter-then-confirm: the first full
 * entry is stored in tempPin and accepted, and the second must match it character by character.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Forms.Features.Pin
{
    public class SetPinViewModel : BaseViewModel
    {
        private List<char> tempPin;

        public PinViewModel PinViewModel { get; }

        public SetPinViewModel()
        {
            PinViewModel = new PinViewModel
            {
                MaxPinLength = 4,
                ValidatorFunc = arg =>
                {
                    if (tempPin == null || !tempPin.Any())
                    {
                        tempPin = new List<char>();
                        tempPin = arg.ToList();
                        return true;
                    }
                                        
                    if(arg.ToList().SequenceEqual(tempPin))
                    {
                        return true;                    
                    }
                    else
                    {
                        // Clearing makes the next entry count as a new first PIN; for example,
                        // 1234 then 1243 fails, and the following entry is accepted as a fresh
                        // first PIN.
                        tempPin.Clear();
                        return false;
                    }
                }
            };
        }
    }
}
