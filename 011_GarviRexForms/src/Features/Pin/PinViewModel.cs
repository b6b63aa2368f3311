/*
 * Backs a PIN keypad: KeyPressCommand builds up the entered characters, and once they reach
 * MaxPinLength the ValidatorFunc decides whether Success or Error is raised. The entered list is
 * changed in place, so views learn of each keypress through PinSelected and of a reset through
 * PinsCleared rather than through property-change notices. SetPinView derives cell and font sizes
 * from the screen width once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Features.Pin
{
    public class PinViewModel : BaseViewModel
    {
        public event EventHandler<IList<char>> Success;
        
        public event EventHandler<EventArgs> Error;
        
        public event EventHandler<EventArgs> PinSelected;
        
        public event EventHandler<EventArgs> PinsCleared;
        
        public Command<string> KeyPressCommand { get; private set; }

        public int RowSize { get; private set; }
        
        public int ColumnSize { get; private set; }
        
        public int FontSize { get; private set; }
        
        public int ForgotPinFontSize { get; private set; }

        /// <summary>
        /// Defaults to four; the setter rejects zero and negative values and raises PinSelected so
        /// a view can redraw its slots for the new length.
        /// </summary>
        private int maxPinLength = 4;
        
        public int MaxPinLength
        {
            get => maxPinLength;
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentException("MaxPinLength must be a positive value");
                }

                maxPinLength = value;
                OnPropertyChanged();
                PinSelected?.Invoke(this, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Must be set before the last key of a PIN is pressed, since the command calls it without
        /// a null check.
        /// </summary>
        private Func<IList<char>, bool> validatorFunc;
        
        public Func<IList<char>, bool> ValidatorFunc
        {
            get => validatorFunc;
            set
            {
                validatorFunc = value;
                OnPropertyChanged();
            }
        }
                
        private List<char> pinsEntered = new List<char>();

        public List<char> PinsSelected
        {
            get => pinsEntered;
            set
            {
                pinsEntered = value;
                OnPropertyChanged();
            }
        }
        
        public PinViewModel()
        {
            // "Backspace" removes the last character and does nothing on an empty list; any other
            // argument adds only its first character, and keys pressed once MaxPinLength is
            // reached are ignored.
            KeyPressCommand = new Command<string>(async arg =>
            {
                if (arg == "Backspace")
                {
                    if (PinsSelected.Count > 0)
                    {
                        PinsSelected.RemoveAt(PinsSelected.Count - 1);
                    }
                }
                else
                {
                    if (PinsSelected.Count < MaxPinLength)
                    {
                        PinsSelected.Add(arg[0]);
                        if (PinsSelected.Count == MaxPinLength)
                        {
                            // Success receives the live list itself, which a later ClearPins
                            // empties, so handlers must copy it if they keep it.
                            if (ValidatorFunc(PinsSelected))
                            {
                                Success?.Invoke(this, PinsSelected);
                            }
                            else
                            {
                                Error?.Invoke(this, EventArgs.Empty);
                                // The 400 ms pause lets the error show before the entry is
                                // cleared; PinSelected below fires only after this wait.
                                await Task.Delay(400);
                                ClearPins();
                            }
                        } 
                    }
                }

                PinSelected?.Invoke(this, EventArgs.Empty);
            });
            
            SetPinView();
        }

        public void ClearPins()
        {
            PinsSelected.Clear();
            PinsCleared?.Invoke(this, EventArgs.Empty);
        }
         
        /// <summary>
        /// Tablets use half the width. Example: a 400-wide phone gives RowSize 70, ColumnSize 100,
        /// FontSize 30 and ForgotPinFontSize 15; an 800-wide tablet gives 80, 120, 40 and 20.
        /// </summary>
        public void SetPinView()
        {
            var width = App.ScreenWidth;
            
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                width = width / 2;
                RowSize = (int)(width * 0.2);
                ColumnSize = (int)(width * 0.3);
                FontSize = (int)(width * 0.1);       
            }
            else
            {
                RowSize = (int)(width * 0.175);
                ColumnSize = (int)(width * 0.25);
                FontSize = (int)(width * 0.075);         
            }
                
            ForgotPinFontSize = (int)(FontSize * 0.5);
        }
    }
}
