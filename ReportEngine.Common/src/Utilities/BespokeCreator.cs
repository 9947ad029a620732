/*
 * Compiles C# source files into a report DLL at run time and creates a named class from it as an
 * AbstractReport. One instance is kept for the process. The first GetInstance call deletes files
 * in the executable's folder whose names start with BespokeReport followed by the given operator
 * ID. Later calls return that same instance, whatever ID they pass.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using Microsoft.CSharp;
using System.IO;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Forms;
using System.Collections.Generic;
using System.Linq;

namespace ReportEngine.Common.Utilities
{
    public class BespokeCreator
    {
        private static BespokeCreator _instance;

        public static BespokeCreator GetInstance(int operatorID)
        {
            if (_instance == null)
            {
                _instance = new BespokeCreator(operatorID);
            }

            return _instance;
        }

        private BespokeCreator(int operatorID)
        {
            RemoveExistingBespokeDlls(operatorID);
        }

        private void RemoveExistingBespokeDlls(int operatorID)
        {
            var executablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var files = new List<string>(Directory.GetFiles(executablePath));

            files.FindAll(x => Path.GetFileName(x).StartsWith("BespokeReport" + operatorID))
                 .ForEach(fileName => 
                 {
                     // Any failure deleting a file is ignored, and the remaining files are still
                     // tried.
                     try
                     {
                         File.Delete(fileName); 
                     }
                     catch
                     {
                     }
                 });
        }

        /// <summary>
        /// Shared across calls and added to each output DLL name, so two builds in the same second
        /// get different names; it advances only after a successful build.
        /// </summary>
        private static int dllCounter = 0;

        public AbstractReport CreateBespokeReport(string fileName, string className, object[] args)
        {
            CodeDomProvider provider = null;
            CompilerParameters compilerParameters = null;
            CompilerResults results = null;

            try
            {
                provider = new CSharpCodeProvider();
                compilerParameters = new CompilerParameters();
                Version NetVersionToignore = new Version("2.0.0.0");

                var allAssemblyNames = new List<AssemblyName>(typeof(ExportForm).Assembly.GetReferencedAssemblies());

                allAssemblyNames = allAssemblyNames.FindAll(name =>
                {
                    try
                    {
                        return Assembly.ReflectionOnlyLoad(name.FullName) != null &&
                                !name.FullName.Contains("ReportEngine") && name.Version != NetVersionToignore;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                });

                var locationOfAssemblies = allAssemblyNames.Select(a => Assembly.ReflectionOnlyLoad(a.FullName).Location).ToList();

                compilerParameters.ReferencedAssemblies.AddRange(locationOfAssemblies.ToArray());

                var executablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // The three ReportEngine DLLs are referenced from the executable's folder by fixed
                // file names.
                compilerParameters.ReferencedAssemblies.Add(executablePath + "\\" + "ReportEngine.dll");
                compilerParameters.ReferencedAssemblies.Add(executablePath + "\\" + "ReportEngineCommon.dll");
                compilerParameters.ReferencedAssemblies.Add(executablePath + "\\" + "ReportEngine.Product.dll");

                compilerParameters.GenerateExecutable = false;
                compilerParameters.GenerateInMemory = false;
                // args[1] must be the ReportOptions or this cast throws; the whole args array is
                // also what the compiled class's constructor receives.
                var options = ((ReportOptions)args[1]);
                // Example: operator 3, company 7 and counter 0 at 02:15:09 give
                // BespokeReport370021509.dll, with hh on the 12-hour clock; the name is relative,
                // so the file lands in the current directory.
                compilerParameters.OutputAssembly = 
                    "BespokeReport" + 
                    options.OperatorID + 
                    options.CompanyID + 
                    dllCounter + 
                    DateTime.Now.ToString("hhmmss") +
                    ".dll";
                compilerParameters.TreatWarningsAsErrors = true;

                if (File.Exists(fileName))
                {
                    // Every .cs file in fileName's folder is compiled together, not just fileName;
                    // fileName only has to exist.
                    var allFiles = Directory.EnumerateFiles(Path.GetDirectoryName(fileName), "*.cs");
                    results = provider.CompileAssemblyFromFile(compilerParameters, allFiles.ToArray());

                    if (results.Errors.Count == 0)
                    {
                        // The class is built with the constructor matching args; if className is
                        // not in the assembly, CreateInstance returns null and so does this
                        // method.
                        object compiledAssembly = results.CompiledAssembly.CreateInstance(className, false,
                                                         BindingFlags.CreateInstance, null, args, null,
                                                         null);

                        dllCounter++;
                        return (AbstractReport)compiledAssembly;
                    }
                    else
                    {
                        // Only the first compiler error is reported, and with
                        // TreatWarningsAsErrors set, a warning also fails the build.
                        throw new Exception("Bespoke Report Compile Failed, " + results.Errors[0].ToString());
                    }
                }

                // A missing fileName returns null without compiling anything.
                return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                provider.Dispose();
                compilerParameters = null;

                if (results != null)
                {
                    results.CompiledAssembly = null;
                }

                results = null;
            }
        }
    }
}
