/*
 * Gets and sets one configured member on a target and reports its type.
 */
using System;

namespace Common.Cbor.ModelConfiguration
{
    internal interface IConfigHelper
    {
        string Name { get; }
        object GetValue(object target);
        void SetValue(object target, object variable);

        Type GetMemberInfoType();
    }
}
