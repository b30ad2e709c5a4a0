/*
 * One log record whose category, context, time and sender are read-only here; only details can be
 * set.
 */
using DraveLio.Interfaces.V1.Enums;
using System;

namespace DraveLio.Interfaces.V1.LogBook
{
    public interface ILogEntry
    {
        EErrorCategory category { get; }

        string context { get; }

        DateTime dateTime { get; }

        string details { get; set; }

        string sender { get; }
    }
}
