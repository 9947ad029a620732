using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Guid("A755D39C-A01F-4F49-9366-BE7ECB99BBB1")]
    [ComVisible(true)]
    public enum LogType
    {
        /// <summary>all serious problems that will cause data to not be uploaded correctly</summary>
        fatal = 0,

        /// <summary>events that are possible problems but do not stop the processing</summary>
        error = 1,

        /// <summary>warnings provide additional information if unexpected data is found. This will only show processing data.</summary>
        warning = 2,

        /// <summary>lots of information about file processing</summary>
        info = 3,
    }
}
