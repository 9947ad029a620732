/*
 * COM-visible enum for where log output goes: nowhere, a file only, published, or both.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Guid("EC40E334-DDD8-4895-9AE3-B6E03EA46E4A")]
    [ComVisible(true)]
    public enum LogMethodType
    {
        off,
        fileOnly,
        publish,
        fileAndPublish
    }
}
