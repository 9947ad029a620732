using System;
using System.Text;
using System.IO;
using ReportEngine.Common.Enums;

namespace ReportEngine.Common.Utilities
{
    internal class AdjustmentFormula
    {
        private string formulaCode;
        private int category;
        private int adjType;
        private int cleardown;
        private string specialCode;
        private string formulaText;
        private string specialText;

        public string Title { get; set; }

        public int Category { get { return category; } }
        public bool DisplayOnly { get; set; }
        public bool HideFromSlip { get; set; }
        public int AdjType { get { return adjType; } }
        public int Cleardown { get { return cleardown; } }
        public string SpecialCode { get { return specialCode; } }
        public string FormulaText { get { return formulaText; } }
        public string SpecialText { get { return specialText; } }

        public AdjustmentFormula(string fileName)
        {
            try
            {
                var allLines = File.ReadAllLines(fileName);
                Title = allLines[0];
                formulaCode = allLines[1];

                // Example: code 050301 gives category 5, type 3 and cleardown 1; a code shorter
                // than six characters makes Substring throw, and a file of fewer than three lines
                // throws on indexing.
                if (int.TryParse(formulaCode.Substring(0, 2), out category))
                {
                    if (category == (int)AdjustmentCategory.DisplayOnly)
                    {
                        DisplayOnly = true;
                    }
                    else if (category == 90)
                    {
                        DisplayOnly = true;
                        HideFromSlip = true;
                    }
                }
                else
                {
                    throw new Exception();
                }

                if (!int.TryParse(formulaCode.Substring(2, 2), out adjType))
                {
                    throw new Exception();
                }

                if (!int.TryParse(formulaCode.Substring(4, 2), out cleardown))
                {
                    throw new Exception();
                }


                specialCode = allLines[2];

                var i = 4;
                var formulBuilder = new StringBuilder();

                // Blank lines are dropped, and the loop stops on the first "[Special]" line,
                // leaving i there for the next loop.
                for (; i < allLines.Length && allLines[i] != "[Special]"; i++)
                {
                    if (allLines[i].Length > 0)
                    {
                        formulBuilder.AppendLine(allLines[i]);
                    }
                }

                formulaText = formulBuilder.ToString();

                var specialBuilder = new StringBuilder();
                // Everything after the marker, minus blank lines and further marker lines, forms
                // the special text; with no marker the special text stays empty.
                for (; i < allLines.Length; i++)
                {
                    if (allLines[i].Length > 0 && allLines[i] != "[Special]")
                    {
                        specialBuilder.AppendLine(allLines[i]);
                    }
                }

                specialText = specialBuilder.ToString();
            }
            catch
            {
                throw;

            }

        }
    }
}
