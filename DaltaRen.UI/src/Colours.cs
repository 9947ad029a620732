/*
 * Holds the UI's System.Drawing palette as static read-only properties that build a Color on each
 * access. The semantic names at the top resolve either to fixed RGB values or to the base colours
 * further down. Some base names point in turn at other base names, so changing one base colour
 * changes every name that refers to it, directly or through a chain.
 */
using System.Drawing;

namespace DaltaRen.UI
{
    class Colours
    {
        /// <summary>
        /// Semantic names map onto the base colours further down. For example, DashboardTile
        /// resolves to BRAROZOGray, which is (51, 63, 72).
        /// </summary>
        public static Color DashboardTile { get { return Colours.BRAROZOGray; } }
        public static Color DashboardTileHover { get { return Colours.BRAROZODarkBlue; } }
        public static Color HeaderText { get { return Colours.BRAROZODarkBlue; } }
        /// <summary>
        /// Each Selected variant keeps two channels of its base and darkens the third:
        /// NewEmployeeSelected drops green from 186 to 132, and LeaverSelected drops red from 200
        /// to 143.
        /// </summary>
        public static Color NewEmployeeGreen { get { return Color.FromArgb(60, 186, 84); } }
        public static Color NewEmployeeSelected { get { return Color.FromArgb(60, 132, 84); } }
        public static Color LeaverRed { get { return Color.FromArgb(200, 16, 46); } }
        public static Color LeaverSelected { get { return Color.FromArgb(143, 16, 46); } }
        /// <summary>
        /// This resolves in two steps: RPEDarkSilver returns RPELightGray, which is the framework's
        /// LightGray.
        /// </summary>
        public static Color SelectedCard { get { return Colours.RPEDarkSilver; } }
        public static Color SearchBackColour { get { return Color.FromArgb(34, 34, 34); } }
        public static Color SelectedCardBackColour { get { return Color.FromArgb(230, 243, 247); } }
        public static Color PanelBackColour { get { return Color.FromArgb(255, 192, 255); } }
        public static Color TileNormalBackColour { get { return Color.FromArgb(224, 224, 224); } }
        public static Color TileNormalForeColour { get { return Color.FromArgb(0, 192, 0); } }

        public static Color BRAROZOGray { get { return Color.FromArgb(51, 63, 72); } }
        public static Color BRAROZODarkBlue { get { return Color.FromArgb(23, 87, 135); } }

        public static Color RPEDarkWhite { get { return Color.FromArgb(238, 238, 238); } }
        public static Color RPELightWhite { get { return Color.FromArgb(255, 255, 255); } }
        //RGB #9EFF9E for dark green while #C0FFC0 for light green.
        public static Color RPEDarkGreen { get { return Color.FromArgb(158, 255, 158); } }
        public static Color RPELightGreen { get { return Color.FromArgb(192, 255, 192); } }
        //RGB #FF9494 for dark red while #FFACAC for light red.
        public static Color RPEDarkRed { get { return Color.FromArgb(255, 148, 148); } }
        public static Color RPELightRed { get { return Color.FromArgb(255, 172, 172); } }

        public static Color RPEWhite { get { return System.Drawing.Color.White; } }
        public static Color RPEBlack { get { return System.Drawing.Color.Black; } }
        public static Color RPESilver { get { return System.Drawing.Color.Silver; } }
        public static Color RPELightGray { get { return System.Drawing.Color.LightGray; } }
        public static Color RPEGray { get { return System.Drawing.Color.Gray; } }
        public static Color RPEDimGray { get { return System.Drawing.Color.DimGray; } }
        public static Color RPEDarkGray { get { return System.Drawing.Color.DarkGray; } }
        /// <summary>
        /// This returns LightGray (211, 211, 211), which is lighter than RPESilver's Silver (192,
        /// 192, 192).
        /// </summary>
        public static Color RPEDarkSilver { get { return Colours.RPELightGray; } }
        /// <summary>
        /// The TORRAZO names are aliases for RPE colours, so they follow any change made to those.
        /// </summary>
        public static Color TORRAZODarkWhite { get { return Colours.RPEDarkWhite; } }
        public static Color TORRAZOLightWhite { get { return Colours.RPELightWhite; } }
        public static Color TORRAZOBlack { get { return Colours.RPEBlack; } }
    }
}
