/*
 * Records the path of types, members and labels being parsed so that a failure can report where it
 * happened; CborException prints this stack's ToString. Each Push adds a DFrame and gives it a pop
 * action. Disposing the frame removes it, so pushes belong in using blocks that mirror the
 * nesting. The depth check in SetPopAction caps nesting at 50 frames.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common.Cbor.ModelConfiguration;

namespace Common.Cbor.Helpers
{
    internal class SimpleFrameStack
    {
        public List<DFrame> Frames = new List<DFrame>();

        public DFrame Push(Type type)
        {
            // A null type becomes a text frame so that ToString still shows something; a DFrame
            // holding a null Type would render nothing.
            var frame = type == null ? new DFrame("null") : new DFrame(type);
            Frames.Add(frame);
            SetPopAction(frame);
            return frame;
        }

        public DFrame Push(MemberCborConfiguration type)
        {
            var frame = new DFrame(type);
            Frames.Add(frame);
            SetPopAction(frame);
            return frame;
        }

        public DFrame Push(EntityCborConfiguration type)
        {
            var frame = new DFrame(type);
            Frames.Add(frame);
            SetPopAction(frame);
            return frame;
        }

        public DFrame Push(string type)
        {
            var frame = new DFrame(type);
            Frames.Add(frame);
            SetPopAction(frame);

            return frame;
        }

        // ReSharper disable once RedundantToStringCall
        public override string ToString()
        {
            var stb = new StringBuilder();
            foreach (var frame in Frames)
            {
                // Each frame goes on its own line followed by an arrow, for example (Order) -> and
                // then (Line) -> for a two-level path.
                stb.AppendLine($"{frame}" + " -> ");
            }

            return stb.ToString();
        }

        private void SetPopAction(DFrame result)
        {
            // The check runs after the frame is added, so the 51st nested push throws.
            if (Frames.Count > 50)
                throw new Exception("Item too deeply nested - likely an attack");
            result.PopAction = () =>
            {
                // DFrame does not override Equals, so Remove takes out this exact frame even when
                // frames are disposed out of order.
                Frames.Remove(result);
            };
        }

        /// <summary>
        /// Each constructor sets one source, so ToString normally yields a single parenthesised
        /// part.
        /// </summary>
        internal class DFrame : IDisposable
        {
            private readonly string displayValue;
            private readonly EntityCborConfiguration entityCborConfiguration;
            private readonly MemberCborConfiguration memberCborConfiguration;
            private readonly Type type;

            public DFrame(Type type)
            {
                this.type = type;
            }

            public DFrame(MemberCborConfiguration memberCborConfiguration)
            {
                this.memberCborConfiguration = memberCborConfiguration;
            }

            public DFrame(EntityCborConfiguration entityCborConfiguration)
            {
                this.entityCborConfiguration = entityCborConfiguration;
            }

            public DFrame(string displayValue)
            {
                this.displayValue = displayValue;
            }

            public void Dispose()
            {
                // Throws if the frame was built without going through Push, because PopAction is
                // then unset.
                PopAction();
            }

            public Action PopAction { get; set; }

            public override string ToString()
            {
                var stb = new StringBuilder();
                if (type != null)
                {
                    var displayString = $"({type.Name})";
                    stb.Append(displayString);
                }

                if (memberCborConfiguration != null)
                {
                    var displayString = $"({memberCborConfiguration})";
                    stb.Append(displayString);
                }

                if (entityCborConfiguration != null)
                {
                    var displayString = $"({entityCborConfiguration})";
                    stb.Append(displayString);
                }

                if (displayValue != null)
                {
                    var displayString = $"({displayValue})";
                    stb.Append(displayString);
                }

                return stb.ToString();
            }
        }
    }
}
