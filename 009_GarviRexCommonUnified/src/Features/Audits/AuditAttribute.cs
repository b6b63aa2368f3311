/*
 * Three empty marker attributes carrying no data: one allowed on classes, properties and fields,
 * one on properties and fields, and one on classes.
 */
using System;

namespace GarviRex.Common.Unified.Features.Audits
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class AuditAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AuditIgnoreAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AuditClassAttribute : Attribute
    {
    }
}
