using System;
using System.Runtime.InteropServices;

namespace vbSendMail
{
    /// <summary>
    /// EventHandler for the Progress event of the vbSendMail COM component.
    /// </summary>
    /// <param name="PercentComplete">
    /// [In, Out] Percentage complete.
    /// </param>
	public delegate void __clsSendMail_ProgressEventHandler([In, Out] ref int PercentComplete);

    /// <summary>
    /// EventHandler for the SendFailed event of the vbSendMail COM component.
    /// </summary>
    /// <param name="Explanation">
    /// [In, Out] Explanation.
    /// </param>
	public delegate void __clsSendMail_SendFailedEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Explanation);

    /// <summary>
    /// EventHandler for the SendSuccesful event of the vbSendMail COM component.
    /// </summary>
	public delegate void __clsSendMail_SendSuccesfulEventHandler();

    /// <summary>
    /// EventHandler for the Status event of the vbSendMail COM component.
    /// </summary>
    /// <param name="Status">
    /// [In, Out] Status.
    /// </param>
	public delegate void __clsSendMail_StatusEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Status);
}
