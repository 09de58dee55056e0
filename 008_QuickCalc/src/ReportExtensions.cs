/*
 * Supplies functions marked with FunctionAttribute for use in report expressions: named counters,
 * lookups of the current project's variables and attributes, and image sizing. Every call shares
 * two static fields. One is the project set through SetProject; until it is set, each lookup
 * returns 0, an empty string or false. The other is a counter dictionary that persists across
 * calls until a reset. GetSize works in pixels, while GetImageResized takes centimetres and
 * converts them with the DPI read by DotsPerCm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Telerik.Reporting.Expressions;

namespace QuickCalc

    {

    public static class ReportExtensions
        {
        /// <summary>
        /// Read by every variable and attribute function; null until SetProject runs.
        /// </summary>
        static QCDatabase.Entities.Project _ReportProject;
        /// <summary>
        /// Extension method on Project; each call replaces the project used by every later lookup.
        /// </summary>
        internal static void SetProject(this QCDatabase.Entities.Project prj)
            {
            _ReportProject = prj;
            }

        /// <summary>
        /// Keys are compared exactly, so "Row" and "row" are separate counters. The dictionary is
        /// created on first use by any counter function.
        /// </summary>
        internal static Dictionary<string, int> _Counter;

        /// <summary>
        /// Replaces the dictionary with an empty one, dropping every counter; always returns true.
        /// </summary>
        [FunctionAttribute(Category = "QuickCalc", Namespace = "Counter", Description = "Reset all Counters")]
        public static bool ResetAllCounters()
            {
            _Counter = new Dictionary<string, int>();
            return true;
            }
        /// <summary>
        /// Creates or overwrites the counter and returns the value just set, e.g.
        /// ResetCounter("page", 5) returns 5.
        /// </summary>
        [FunctionAttribute(Category = "QuickCalc", Namespace = "Counter", Description = "Reset Counter to Value (default=0)")]
        public static int ResetCounter(string counterName, int value = 0)
            {
            if(_Counter == null)
                {
                _Counter = new Dictionary<string, int>();
                }

            if(!_Counter.ContainsKey(counterName))
                {
                _Counter.Add(counterName, value);
                }
            else
                {
                _Counter[counterName] = value;
                }

            return _Counter[counterName];
            }
        /// <summary>
        /// A missing counter starts at step, the same as incrementing from 0. The first
        /// IncrementCounter("row") returns 1 and the second returns 2; after ResetCounter("row",
        /// 10), a step of 2 returns 12.
        /// </summary>
        [FunctionAttribute(Category = "QuickCalc", Namespace = "Counter", Description = "Increment current Counter by Step (default=1)")]
        public static int IncrementCounter(string counterName, int step = 1)
            {
            if(_Counter == null)
                {
                _Counter = new Dictionary<string, int>();
                }

            if(!_Counter.ContainsKey(counterName))
                {
                _Counter.Add(counterName, step);
                }
            else
                {
                _Counter[counterName] += step;
                }

            return _Counter[counterName];
            }
        /// <summary>
        /// Reading an unknown name stores it with 0, so GetCounter also creates counters.
        /// </summary>
        [FunctionAttribute(Category = "QuickCalc", Namespace = "Counter", Description = "Get current Counter Value without incrementing")]
        public static int GetCounter(string counterName)
            {
            if(_Counter == null)
                {
                _Counter = new Dictionary<string, int>();
                }

            if(!_Counter.ContainsKey(counterName))
                {
                _Counter.Add(counterName, 0);
                }

            return _Counter[counterName];
            }

        /// <summary>
        /// Returns 0 both without a project and for an undefined variable, so a real 0 cannot be
        /// told apart from a missing one; IsVariableDefined separates the two cases.
        /// </summary>
        [FunctionAttribute(Category = "QuickCalc", Namespace = "Variables", Description = "Get Variable Value")]
        public static double GetVariableValue(string varName)
            {
            if(_ReportProject == null)
                return 0;

            var o = _ReportProject.GetVariable(varName);

            if(o == null)
                return 0;

            return o.Value;

            }

        /// <summary>
        /// Same fallbacks as GetVariableValue, with an empty string in place of 0; this function
        /// and the HTML variant return the variable's text forms unchanged.
        /// </summary>
        [FunctionAttribute(Category = "QuickCalc", Namespace = "Variables", Description = "Get Variable Calc String")]
        public static string GetVariableValueString(string varName)
            {
            if(_ReportProject == null)
                return "";

            var o = _ReportProject.GetVariable(varName);

            if(o == null)
                return "";

            return o.ValueString;
            }

        [FunctionAttribute(Category = "QuickCalc", Namespace = "Variables", Description = "Get Variable Calc String as HTML")]
        public static string GetVariableValueStringHTML(string varName)
            {
            if(_ReportProject == null)
                return "";

            var o = _ReportProject.GetVariable(varName);

            if(o == null)
                return "";

            return o.ValueStringHTML;
            }


        [FunctionAttribute(Category = "QuickCalc", Namespace = "Variables", Description = "Check if Variable is defined in current Project")]
        public static bool IsVariableDefined(string varName)
            {
            if(_ReportProject == null)
                return false;

            var v = _ReportProject.GetVariable(varName);

            if(v == null)
                return false;

            return true;

            }

        /// <summary>
        /// Attribute lookups are linear, ignore case on the name and take the first match; the type
        /// is returned as the enum member's name.
        /// </summary>
        [FunctionAttribute(Category = "QuickCalc", Namespace = "ProjectAttributes", Description = "Get Attribute Type as String [String, Boolean, Selection, Integer, Double, DateTime]")]
        public static string GetAttributeType(string attrName)
            {
            if(_ReportProject == null)
                return "";

            var v = _ReportProject.ProjectAttributes.FirstOrDefault(a => a.Name.ToLower() == attrName.ToLower());

            if(v == null)
                return "";

            return v.AttributeType.ToString();
            }

        [FunctionAttribute(Category = "QuickCalc", Namespace = "ProjectAttributes", Description = "Get Attribute Value as String")]
        public static string GetAttributeValueString(string attrName)
            {
            if(_ReportProject == null)
                return "";

            var v = _ReportProject.ProjectAttributes.FirstOrDefault(a => a.Name.ToLower() == attrName.ToLower());

            if(v == null)
                return "";

            return v.ValueString;
            }

        [FunctionAttribute(Category = "QuickCalc", Namespace = "ProjectAttributes", Description = "Get Attribute Localname as String")]
        public static string GetAttributeLocalName(string attrName)
            {
            if(_ReportProject == null)
                return "";

            var v = _ReportProject.ProjectAttributes.FirstOrDefault(a => a.Name.ToLower() == attrName.ToLower());

            if(v == null)
                return "";

            return v.LocalName;
            }
        [FunctionAttribute(Category = "QuickCalc", Namespace = "ProjectAttributes", Description = "Get Attribute Localname as String")]
        public static string GetAttributeDescription(string attrName)
            {
            if(_ReportProject == null)
                return "";

            var v = _ReportProject.ProjectAttributes.FirstOrDefault(a => a.Name.ToLower() == attrName.ToLower());

            if(v == null)
                return "";

            return v.Description;
            }

        /// <summary>
        /// Only Double and Integer attributes are converted, using the current culture's number
        /// format; any other type gives 0. A value that does not parse throws instead of returning
        /// 0: "12" on an Integer attribute gives 12.0, but "twelve" raises FormatException.
        /// </summary>
        [FunctionAttribute(Category = "QuickCalc", Namespace = "ProjectAttributes", Description = "Get Attribute Value as Double")]
        public static double GetAttributeValueDouble(string attrName)
            {
            if(_ReportProject == null)
                return 0;

            var v = _ReportProject.ProjectAttributes.FirstOrDefault(a => a.Name.ToLower() == attrName.ToLower());

            if(v == null)
                return 0;

            if(v.AttributeType == QCDatabase.Entities.ProjectAttributeType.Double)
                return double.Parse(v.Value);

            if(v.AttributeType == QCDatabase.Entities.ProjectAttributeType.Integer)
                return int.Parse(v.Value);

            return 0;
            }

        [FunctionAttribute(Category = "QuickCalc", Namespace = "ProjectAttributes", Description = "Check if ProjectAttribute is defined in current Project")]
        public static bool IsAttributeDefined(string attrName)
            {
            if(_ReportProject == null)
                return false;

            var v = _ReportProject.ProjectAttributes.FirstOrDefault(a => a.Name.ToLower() == attrName.ToLower());

            if(v == null)
                return false;

            return true;

            }

        /// <summary>
        /// Set Desired width or height and calculate Size
        /// To calculate the resized Size use function GetSize
        /// </summary>
        [FunctionAttribute(Category = "QuickCalc", Namespace = "Image", Description = "GetSizeOfImage set desired width or height")]
        public static Size GetSize(Bitmap bmp, decimal width = 0, decimal height = 0)
            {
            // Values are pixels, and 0 means that dimension is derived from the bitmap's aspect
            // ratio; a null bitmap yields 0 x 0. For a 400 x 200 bitmap and width 100, the ratio
            // is 2 and the result is 100 x 50.
            Size newSize = new Size(0, 0);

            if(bmp != null)
                {
                int curWidth = bmp.Width;
                int curHeight = bmp.Height;
                decimal curAspectRatio = (decimal)curWidth / curHeight;

                if(width == 0 && height == 0)
                    {
                    newSize = bmp.Size;
                    }
                else if(height == 0)
                    {
                    //Set Width and calc Height
                    newSize = new Size((int)width, (int)(width / curAspectRatio));
                    }
                else if(width == 0)
                    {
                    //Set Height and calc Width
                    newSize = new Size((int)(height * curAspectRatio), (int)height);
                    }
                else
                    {
                    // When both are given, the size is taken as is, ignoring the aspect ratio. The
                    // int casts truncate fractions, so 99.9 becomes 99.
                    newSize = new Size((int)width, (int)height);
                    }
                }

            return newSize;
            }

        /// <summary>
        /// Gets Resized Image, fitting the image to the Aspect Ratio within the specified bounds
        /// To calculate the resized Size use function GetSize
        /// </summary>
        /// <param name="width">max allowable width</param>
        /// <param name="height">max allowable height</param>
        [FunctionAttribute(Category = "QuickCalc", Namespace = "Image", Description = "Get Resized Image set desired width or height")]
        public static Bitmap GetImageResized(Bitmap bmp, decimal width = 0, decimal height = 0)
            {
            Size newSize = new Size(0, 0);

            // Unlike GetSize, the bounds are centimetres converted to pixels. When both are given,
            // they act as maxima that keep the aspect ratio rather than as an exact size.
            if(bmp == null)
                return null;

            float boundsWidth = (float)width * DotsPerCm; //converts boundWidth desired in cm to pixels
            float boundsHeight = (float)height * DotsPerCm;//converts boundHeight desired in cm to pixels
            int curWidth = bmp.Width;
            int curHeight = bmp.Height;
            // A degenerate bitmap is returned itself, not a copy. Every other path returns a new
            // bitmap owned by the caller, and the input is not disposed here.
            if(curWidth == 0 || curHeight == 0)
                return bmp;

            float curAspectRatio = (float)curWidth / (float)curHeight;
            if(curAspectRatio == 0)
                return bmp;

            // At 96 DPI, bounds of 10 x 5 cm become about 377.95 x 188.98 pixels. An 800 x 400
            // image exceeds both, is fitted to width as 377 x 188, and stays there because 188
            // fits. A 1000 x 1000 image first becomes 377 x 377, exceeds the height, and is
            // refitted to 188 x 188.
            if(boundsWidth == 0 && boundsHeight == 0)
                {
                newSize = bmp.Size;
                }
            else if(boundsHeight == 0)
                {
                //Set Width and calc Height
                newSize = new Size((int)boundsWidth, (int)(boundsWidth / curAspectRatio));
                }
            else if(boundsWidth == 0)
                {
                //Set Height and calc Width
                newSize = new Size((int)(boundsHeight * curAspectRatio), (int)boundsHeight);
                }
            else if(curWidth < boundsWidth && curHeight < boundsHeight)
                {
                // When the image is smaller than both bounds it is not enlarged, only redrawn at
                // its own size.
                newSize = new Size(curWidth, curHeight);
                }
            else if(curWidth < boundsWidth && curHeight > boundsHeight)
                {
                //Height must not exceed bounds
                newSize = new Size((int)(boundsHeight * curAspectRatio), (int)boundsHeight);
                }
            else if(curWidth > boundsWidth && curHeight < boundsHeight)
                {
                //Width must not exceed bounds
                newSize = new Size((int)boundsWidth, (int)(boundsWidth / curAspectRatio));
                }
            else if(curWidth > boundsWidth && curHeight > boundsHeight)
                {
                //Fit to width all (maybe width and height is now too much)
                newSize = new Size((int)boundsWidth, (int)(boundsWidth / curAspectRatio));

                //Check if Height is too much for Bounds, if yes, fit to Height
                if(newSize.Height > boundsHeight)
                    {
                    //Height must not exceed bounds
                    newSize = new Size((int)(boundsHeight * curAspectRatio), (int)boundsHeight);
                    }
                }
            else
                {
                // Reached only when a current dimension equals its bound exactly; the image is
                // then stretched to the bounds without keeping its ratio.
                newSize = new Size((int)boundsWidth, (int)boundsHeight);
                }

            Bitmap newImage = new Bitmap(newSize.Width, newSize.Height);
            using(Graphics gr = Graphics.FromImage(newImage))
                {
                // High-quality smoothing, bicubic interpolation and pixel offset favour a smoother
                // downscaled result over speed; the whole source is drawn into the full target
                // rectangle.
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                gr.DrawImage(bmp, new Rectangle(0, 0, newSize.Width, newSize.Height));
                }
            return newImage;
            }

        /// <summary>
        /// Gets the DPI of the current Monitor as dots per CM. Assumes Width is equal to Height (returns width dots per CM)
        /// </summary>
        private static float DotsPerCm
            {
            // Computed afresh on every read by creating and disposing a 1 x 1 bitmap and its
            // Graphics; GetImageResized reads it twice per call.
            get
                {
                // Pixels per CM
                float dpiCm = 0.0f;
                using(Bitmap bmp = new Bitmap(1, 1))
                    {
                    using(Graphics gr = Graphics.FromImage(bmp))
                        {
                        dpiCm = gr.DpiX;
                        }
                    }

                // Dots per inch divided by 2.54 cm per inch, e.g. 96 DPI gives about 37.8 dots per
                // cm.
                return dpiCm / 2.54f;
                }
            }

        }
    }
