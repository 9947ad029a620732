/*
 * A static palette of System.Drawing colours. Five brand hues (red, blue, grey, orange, teal,
 * purple) each come with 100, 80, 60, 40 and 20 steps. Status, text, highlight and control colours
 * follow.
 */
using System.Drawing;

namespace Brarozo.Payroll.Components.EVC.UI
{
    public static class BRAROZOColours
    {
        /// <summary>
        /// The plain name and its 100 step hold the same value. The same holds for blue, grey,
        /// orange, teal and purple.
        /// </summary>
        public static readonly Color BRAROZORed = Color.FromArgb(200, 16, 46);
        public static readonly Color BRAROZORed100 = Color.FromArgb(200, 16, 46);
        /// <summary>
        /// Each lower step mixes the base with white, keeping that percentage of the base. For the
        /// 80 step, red 200 + 0.2 × (255 − 200) = 211, green 16 + 0.2 × 239 ≈ 64 and blue 46 + 0.2
        /// × 209 ≈ 88.
        /// </summary>
        public static readonly Color BRAROZORed80 = Color.FromArgb(211, 64, 88);
        public static readonly Color BRAROZORed60 = Color.FromArgb(222, 112, 130);
        public static readonly Color BRAROZORed40 = Color.FromArgb(233, 159, 171);
        public static readonly Color BRAROZORed20 = Color.FromArgb(244, 207, 213);
        public static readonly Color BRAROZOBlue = Color.FromArgb(98, 181, 229);
        public static readonly Color BRAROZOBlue100 = Color.FromArgb(98, 181, 229);
        public static readonly Color BRAROZOBlue80 = Color.FromArgb(129, 196, 234);
        /// <summary>
        /// Same rule at 60 percent. For example, red 98 + 0.4 × (255 − 98) ≈ 161.
        /// </summary>
        public static readonly Color BRAROZOBlue60 = Color.FromArgb(161, 211, 239);
        public static readonly Color BRAROZOBlue40 = Color.FromArgb(192, 225, 245);
        public static readonly Color BRAROZOBlue20 = Color.FromArgb(224, 240, 250);
        public static readonly Color BRAROZOGrey = Color.FromArgb(36, 48, 59);
        /// <summary>
        /// BRAROZOGrey, BRAROZOGrey100 and BRAROZOPrimary hold the same value, so a change to one
        /// is not picked up by the others.
        /// </summary>
        public static readonly Color BRAROZOGrey100 = Color.FromArgb(36, 48, 59);
        /// <summary>
        /// Grey follows the same white mix. For example, red 36 + 0.2 × 219 ≈ 80 at the 80 step.
        /// </summary>
        public static readonly Color BRAROZOGrey80 = Color.FromArgb(80, 89, 98);
        public static readonly Color BRAROZOGrey60 = Color.FromArgb(124, 131, 137);
        public static readonly Color BRAROZOGrey40 = Color.FromArgb(167, 172, 177);
        public static readonly Color BRAROZOGrey20 = Color.FromArgb(211, 214, 216);
        public static readonly Color BRAROZOOrange = Color.FromArgb(237, 139, 0);
        public static readonly Color BRAROZOOrange100 = Color.FromArgb(237, 139, 0);
        /// <summary>
        /// The orange 80 step: 237 + 0.2 × 18 ≈ 241, 139 + 0.2 × 116 ≈ 162 and 0 + 0.2 × 255 = 51.
        /// </summary>
        public static readonly Color BRAROZOOrange80 = Color.FromArgb(241, 162, 51);
        public static readonly Color BRAROZOOrange60 = Color.FromArgb(244, 185, 102);
        public static readonly Color BRAROZOOrange40 = Color.FromArgb(248, 209, 153);
        public static readonly Color BRAROZOOrange20 = Color.FromArgb(251, 232, 204);
        public static readonly Color BRAROZOTeal = Color.FromArgb(0, 137, 164);
        public static readonly Color BRAROZOTeal100 = Color.FromArgb(0, 137, 164);
        /// <summary>
        /// The teal 80 step: 0 + 0.2 × 255 = 51 in red, and the other channels follow the same mix.
        /// </summary>
        public static readonly Color BRAROZOTeal80 = Color.FromArgb(51, 161, 182);
        public static readonly Color BRAROZOTeal60 = Color.FromArgb(102, 184, 200);
        public static readonly Color BRAROZOTeal40 = Color.FromArgb(153, 208, 219);
        public static readonly Color BRAROZOTeal20 = Color.FromArgb(204, 231, 237);
        public static readonly Color BRAROZOPurple = Color.FromArgb(147, 50, 142);
        public static readonly Color BRAROZOPurple100 = Color.FromArgb(147, 50, 142);
        /// <summary>
        /// Purple follows the same rule: 147 + 0.2 × 108 ≈ 169 in red at the 80 step.
        /// </summary>
        public static readonly Color BRAROZOPurple80 = Color.FromArgb(169, 91, 165);
        public static readonly Color BRAROZOPurple60 = Color.FromArgb(190, 132, 187);
        public static readonly Color BRAROZOPurple40 = Color.FromArgb(212, 173, 210);
        public static readonly Color BRAROZOPurple20 = Color.FromArgb(233, 214, 232);
        /// <summary>
        /// Secondary is a blue that matches none of the blue steps above.
        /// </summary>
        public static readonly Color BRAROZO_Secondary = Color.FromArgb(11, 97, 189);
        public static readonly Color BRAROZOPrimary = Color.FromArgb(36, 48, 59);
        /// <summary>
        /// Same value as BRAROZORed. Warning1 differs from it only in the red channel (203 instead
        /// of 200).
        /// </summary>
        public static readonly Color BRAROZO_Warning = Color.FromArgb(200, 16, 46);
        public static readonly Color BRAROZO_Warning1 = Color.FromArgb(203, 16, 46);
        /// <summary>
        /// A pink highlight, separate from HighlightBlue further down.
        /// </summary>
        public static readonly Color BRAROZOHighlight = Color.FromArgb(255, 170, 234);
        /// <summary>
        /// Success and Success1 hold the same value. Success2 differs only in green (191) and
        /// Success3 only in red (107).
        /// </summary>
        public static readonly Color BRAROZOSuccess = Color.FromArgb(104, 143, 36);
        public static readonly Color BRAROZOSuccess1 = Color.FromArgb(104, 143, 36);
        public static readonly Color BRAROZOSuccess2 = Color.FromArgb(107, 191, 36);
        public static readonly Color BRAROZOSuccess3 = Color.FromArgb(107, 143, 36);

        /// <summary>
        /// TextLink and HighlightBlue are separate blues that match none of the brand blue steps.
        /// </summary>
        public static readonly Color BRAROZOTextLink = Color.FromArgb(27, 105, 185);
        public static readonly Color BRAROZOHighlightBlue = Color.FromArgb(0, 153, 255);
        public static readonly Color BRAROZOTextSecondary = Color.FromArgb(106, 107, 108);
        /// <summary>
        /// The title and back colours are both white.
        /// </summary>
        public static readonly Color BRAROZOTitleColour = Color.White;
        public static readonly Color BRAROZOBackColour = Color.White;
        /// <summary>
        /// Static readonly fields initialise in textual order. BRAROZOGrey must stay declared above
        /// this line, or this field gets the default empty Color.
        /// </summary>
        public static readonly Color BRAROZOSelectedBackColour = BRAROZOGrey;
        /// <summary>
        /// The control and dark font colours are both black, while the light font colour is gray.
        /// </summary>
        public static readonly Color BRAROZOCtrlColour = Color.Black;
        public static readonly Color BRAROZOFontDarkColour = Color.Black;
        public static readonly Color BRAROZOFontLightColour = Color.Gray;
    }
}
