/*
 * Runs the zip-control command by hosting the ActiveX zip control on a WinForms form that is never
 * shown, then setting the zip file, item list and recursion before calling DoZip with an optional
 * action code. It prints DoZip's result with ErrorCode and returns 0 whatever DoZip reports. A
 * UsageException goes back to the caller; any other exception is printed and gives exit code 2.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AxDzocx1Lib;

namespace Host
{
    /// <summary>Zip control interop: the ActiveX wrapper as a WinForms program hosts it.</summary>
    internal static class ZipCommands
    {
        /// <summary>zip-control &lt;zip file&gt; &lt;item list&gt; [action]: sets the zip properties and calls DoZip.</summary>
        public static int ZipControl(string[] args)
        {
            var zip = new AxDzocx1();
            try
            {
                using (var form = new Form())
                {
                    ((ISupportInitialize)zip).BeginInit();
                    form.Controls.Add(zip);
                    ((ISupportInitialize)zip).EndInit();
                    // Creating the form's handle sites the ActiveX control and starts it, which
                    // AxHost needs before its properties can be set or its methods called.
                    form.CreateControl();
                    zip.ZIPFile = Program.Arg(args, 0);
                    zip.ItemList = Program.Arg(args, 1);
                    zip.RecurseFlag = true;
                    // A third argument that is not a whole number in short's range makes
                    // short.Parse throw, which the handler below turns into exit code 2.
                    var result = zip.DoZip(args.Length > 2 ? short.Parse(args[2]) : (short)0);
                    Console.WriteLine("DoZip: {0}, ErrorCode: {1}", result, zip.ErrorCode);
                    return 0;
                }
            }
            catch (UsageException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}: {1}", ex.GetType().Name, ex);
                return 2;
            }
        }
    }
}
