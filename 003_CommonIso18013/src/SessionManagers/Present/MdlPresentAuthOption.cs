/*
 * Models how the presenting side authenticates as a closed set of three sealed variants nested in
 * an abstract base whose constructor is internal, so outside this assembly no other subtype can be
 * made. Each variant records the device key curve; MdlPresentDefault and MdlPresentMac reuse it as
 * the session key curve, while MdlPresentSign takes its own.
 */
using Common.Iso18013.Crypto;

namespace Common.Iso18013.SessionManagers.Present;

public abstract class MdlPresentAuthOption
{
    internal MdlPresentAuthOption(KnownCurve deviceKeyCurve)
    {
        DeviceKeyCurve = deviceKeyCurve;
    }

    public KnownCurve DeviceKeyCurve { get; }

    public abstract KnownCurve SessionKeyCurve { get; }

    public sealed class MdlPresentDefault : MdlPresentAuthOption
    {
        public MdlPresentDefault(KnownCurve deviceKeyCurve) : base(deviceKeyCurve)
        {
            SessionKeyCurve = deviceKeyCurve;
        }

        public override KnownCurve SessionKeyCurve { get; }
    }

    public sealed class MdlPresentMac : MdlPresentAuthOption
    {
        public MdlPresentMac(KnownCurve deviceKeyCurve) : base(deviceKeyCurve)
        {
            SessionKeyCurve = deviceKeyCurve;
        }

        public override KnownCurve SessionKeyCurve { get; }
    }

    public sealed class MdlPresentSign : MdlPresentAuthOption
    {
        public MdlPresentSign(KnownCurve deviceKeyCurve, KnownCurve sessionKeyCurve) : base(deviceKeyCurve)
        {
            SessionKeyCurve = sessionKeyCurve;
        }

        public override KnownCurve SessionKeyCurve { get; }
    }
}
