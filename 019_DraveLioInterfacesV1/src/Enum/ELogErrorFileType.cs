/*
 * Kinds of log error file, device or page, with explicit values 0 and 1.
 */
using System;

namespace DraveLio.Interfaces.V1.Enum
{
    public enum ELogErrorFileType
    {
         LogDevice=0,
         LogPage=1
    }
}
