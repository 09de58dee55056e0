/*
 * Holds the print watermark settings (enabled flag, opacity, page and layer placement, text with
 * its orientation, font and colour, and a picture with its sizing mode) and round-trips them
 * through a flat XML string. The constructor passes non-blank XML to ReadFromXML, which fills each
 * property from the child element of the same name. SaveToXML writes every property back in the
 * same element names. A string it produces can be fed straight back into the constructor.
 */
namespace QuickCalc
{
    using System;
    using System.Drawing;
    using System.Security;
    using System.Xml;

    public class WaterMark
    {
        #region Public Properties

        public bool WaterMarkEnabled { get; set; }
        public decimal Opacity { get; set; }
        public bool PrintOnFirstPage { get; set; }
        public bool PrintOnLastPage { get; set; }
        public bool PositionBehind { get; set; }
        public bool PositionFront { get; set; }
        public bool UseText { get; set; }
        public string Text { get; set; }
        public bool TextHorizontal { get; set; }
        public bool TextVertical { get; set; }
        public bool TextDiagonal { get; set; }
        public Font TextFont { get; set; }
        public Color TextColor { get; set; }
        public string PicturePath { get; set; }
        public bool PictureNormal { get; set; }
        public bool PictureStretch { get; set; }
        public bool PictureScale { get; set; }

        public Object XmlNavigator { get; private set; }

        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// With null or blank XML, nothing is read: every bool stays false, Opacity is 0, TextFont
        /// is null and TextColor is the empty colour, because the Red and Arial defaults are only
        /// assigned inside ReadFromXML.
        /// </summary>
        public WaterMark(string xml)
        {
            if (!string.IsNullOrWhiteSpace(xml))
            {
                ReadFromXML(xml);
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Each element is optional and its property keeps its current value when absent. Any parse
        /// error is logged and aborts the rest of the read, so properties after the failing element
        /// keep their defaults.
        /// </summary>
        private void ReadFromXML(string xml)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, external resources referenced by the XML (such as DTDs or
                // entities) are not fetched while loading.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(xml);
                // Elements are looked up as children of the document's first node, which for
                // SaveToXML output is the WaterMark element.
                XmlNode nav = xDoc.FirstChild;

                // Watermark Options
                if (nav["WaterMarkEnabled"] != null)
                {
                    // bool.Parse ignores case, so both "True" (as written by SaveToXML) and "true"
                    // are accepted. Any other text throws and ends the read.
                    this.WaterMarkEnabled = bool.Parse(nav["WaterMarkEnabled"].InnerText);
                }
                if (nav["Opacity"] != null)
                {
                    // The value is not range-checked here. The same culture must be in effect as
                    // when SaveToXML wrote it, since both sides use the current culture's number
                    // format.
                    this.Opacity = decimal.Parse(nav["Opacity"].InnerText);
                }
                if (nav["PrintOnFirstPage"] != null)
                {
                    this.PrintOnFirstPage = bool.Parse(nav["PrintOnFirstPage"].InnerText);
                }
                if (nav["PrintOnLastPage"] != null)
                {
                    this.PrintOnLastPage = bool.Parse(nav["PrintOnLastPage"].InnerText);
                }
                if (nav["PositionBehind"] != null)
                {
                    this.PositionBehind = bool.Parse(nav["PositionBehind"].InnerText);
                }
                if (nav["PositionFront"] != null)
                {
                    this.PositionFront = bool.Parse(nav["PositionFront"].InnerText);
                }

                if (nav["UseText"] != null)
                {
                    this.UseText = bool.Parse(nav["UseText"].InnerText);
                }
                if (nav["Text"] != null)
                {
                    this.Text = nav["Text"].InnerText;
                }
                if (nav["TextHorizontal"] != null)
                {
                    this.TextHorizontal = bool.Parse(nav["TextHorizontal"].InnerText);
                }
                if (nav["TextVertical"] != null)
                {
                    this.TextVertical = bool.Parse(nav["TextVertical"].InnerText);
                }
                if (nav["TextDiagonal"] != null)
                {
                    this.TextDiagonal = bool.Parse(nav["TextDiagonal"].InnerText);
                }
                // Red is the fallback colour when the element is missing.
                this.TextColor = Color.Red;
                if (nav["TextColor"] != null)
                {
                    // The integer is a packed ARGB value as written by Color.ToArgb. For example,
                    // -65536 (0xFFFF0000) gives opaque red.
                    int argb = int.Parse(nav["TextColor"].InnerText);
                    this.TextColor = Color.FromArgb(argb);
                }
                // Arial 10 regular is used unless both a non-blank FontName and a FontSize element
                // exist.
                this.TextFont = new Font("Arial", 10);
                if (nav["FontName"] != null && !string.IsNullOrWhiteSpace(nav["FontName"].InnerText) && nav["FontSize"] != null)
                {
                    // Style flags are ORed together. For example, FontBold and FontItalic both
                    // "True" give Bold | Italic. A missing or "False" flag leaves the style
                    // unchanged.
                    FontStyle fontStyle = FontStyle.Regular;
                    if (nav["FontBold"] != null && bool.Parse(nav["FontBold"].InnerText))
                    {
                        fontStyle = fontStyle | FontStyle.Bold;
                    }
                    if (nav["FontItalic"] != null && bool.Parse(nav["FontItalic"].InnerText))
                    {
                        fontStyle = fontStyle | FontStyle.Italic;
                    }
                    if (nav["FontStrikeOut"] != null && bool.Parse(nav["FontStrikeOut"].InnerText))
                    {
                        fontStyle = fontStyle | FontStyle.Strikeout;
                    }
                    if (nav["FontUnderLine"] != null && bool.Parse(nav["FontUnderLine"].InnerText))
                    {
                        fontStyle = fontStyle | FontStyle.Underline;
                    }
                    // FontSize goes through float.Parse, so a non-numeric size throws and skips
                    // the picture settings that follow.
                    this.TextFont = new Font(nav["FontName"].InnerText, float.Parse(nav["FontSize"].InnerText), fontStyle);
                }

                if (nav["PicturePath"] != null)
                {
                    this.PicturePath = nav["PicturePath"].InnerText;
                }
                if (nav["PictureNormal"] != null)
                {
                    this.PictureNormal = bool.Parse(nav["PictureNormal"].InnerText);
                }
                if (nav["PictureStretch"] != null)
                {
                    this.PictureStretch = bool.Parse(nav["PictureStretch"].InnerText);
                }
                if (nav["PictureScale"] != null)
                {
                    this.PictureScale = bool.Parse(nav["PictureScale"].InnerText);
                }
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, "Error loading watermark from XML", true);
            }
        }

        /// <summary>
        /// Builds the XML by string concatenation in the element names ReadFromXML expects. Text,
        /// FontName and PicturePath are escaped with SecurityElement.Escape so characters such as
        /// &lt; and &amp; do not break the markup.
        /// </summary>
        public string SaveToXML()
        {
            // A null Text or PicturePath produces an empty element, which reads back as an empty
            // string rather than null. A null TextFont leaves all font elements empty, so a reload
            // falls back to Arial 10.
            string xml = "<WaterMark>" +

                           string.Format("<WaterMarkEnabled>{0}</WaterMarkEnabled>", this.WaterMarkEnabled.ToString()) +
                           string.Format("<Opacity>{0}</Opacity>", this.Opacity.ToString()) +
                           string.Format("<PrintOnFirstPage>{0}</PrintOnFirstPage>", this.PrintOnFirstPage.ToString()) +
                           string.Format("<PrintOnLastPage>{0}</PrintOnLastPage>", this.PrintOnLastPage.ToString()) +
                           string.Format("<PositionBehind>{0}</PositionBehind>", this.PositionBehind.ToString()) +
                           string.Format("<PositionFront>{0}</PositionFront>", this.PositionFront.ToString()) +

                           string.Format("<UseText>{0}</UseText>", this.UseText.ToString()) +
                           string.Format("<Text>{0}</Text>", SecurityElement.Escape(this.Text)) +
                           string.Format("<TextHorizontal>{0}</TextHorizontal>", this.TextHorizontal.ToString()) +
                           string.Format("<TextVertical>{0}</TextVertical>", this.TextVertical.ToString()) +
                           string.Format("<TextDiagonal>{0}</TextDiagonal>", this.TextDiagonal.ToString()) +
                           string.Format("<TextColor>{0}</TextColor>", this.TextColor.ToArgb().ToString()) +
                           string.Format("<FontName>{0}</FontName>", SecurityElement.Escape(this.TextFont?.FontFamily.Name)) +
                           string.Format("<FontSize>{0}</FontSize>", this.TextFont?.Size.ToString()) +
                           string.Format("<FontBold>{0}</FontBold>", this.TextFont?.Bold.ToString()) +
                           string.Format("<FontItalic>{0}</FontItalic>", this.TextFont?.Italic.ToString()) +
                           string.Format("<FontStrikeOut>{0}</FontStrikeOut>", this.TextFont?.Strikeout.ToString()) +
                           string.Format("<FontUnderLine>{0}</FontUnderLine>", this.TextFont?.Underline.ToString()) +

                           string.Format("<PicturePath>{0}</PicturePath>", SecurityElement.Escape(this.PicturePath)) +
                           string.Format("<PictureNormal>{0}</PictureNormal>", this.PictureNormal.ToString()) +
                           string.Format("<PictureStretch>{0}</PictureStretch>", this.PictureStretch.ToString()) +
                           string.Format("<PictureScale>{0}</PictureScale>", this.PictureScale.ToString()) +

                    "</WaterMark>";

            // Numbers and booleans use ToString with the current culture, matching the Parse calls
            // in ReadFromXML.
            return xml;
        }
        #endregion
    }
}
