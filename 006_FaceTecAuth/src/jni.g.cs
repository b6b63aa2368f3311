internal delegate bool _JniMarshal_PPLL_Z (nint jnienv, nint klass, nint p0, nint p1);
internal delegate void _JniMarshal_PPL_V (nint jnienv, nint klass, nint p0);
internal delegate bool _JniMarshal_PPL_Z (nint jnienv, nint klass, nint p0);
internal delegate void _JniMarshal_PPZ_V (nint jnienv, nint klass, bool p0);
internal delegate void _JniMarshal_PP_V (nint jnienv, nint klass);
