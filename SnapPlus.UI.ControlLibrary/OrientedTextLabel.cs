/*
 * Draws its text itself instead of through Label, in one of three ways: whole and rotated about
 * the client centre, one character at a time along an arc, or spread evenly round a full circle.
 * Every appearance setter stores its value and calls Invalidate, so OnPaint redraws from the
 * fields each time. The arc and circle modes place characters on a circle whose radius is 90% of
 * half the smaller client side, centred that far from the top-left corner. Direction decides
 * whether the characters run upward or downward from the circle's left-hand point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace SnapPlus.UI.ControlLibrary
{
    public enum Orientation
    {
        Circle,//circle around
        Arc,
        Rotate
    }
    public enum Direction
    {
        Clockwise,
        AntiClockwise
    }
    public partial class OrientedTextLabel : Label
    {
        /// <summary>
        /// In degrees; Arc and Circle convert it to radians to shift the start point, while Rotate
        /// turns the whole string by it.
        /// </summary>
        private double rotationAngle;        
        /// <summary>
        /// Backing store for the Text override; OnPaint reads only this field, and the Arc and
        /// Circle modes draw nothing while it is null.
        /// </summary>
        private string text;
        private Orientation textOrientation;    
        private Direction textDirection;

        public OrientedTextLabel()
        {
            rotationAngle = 0;
            // Rotate is the default mode, so a new label draws its text straight across.
            textOrientation = Orientation.Rotate;
            Size = new Size(105, 12);
        }

        [Description("Rotation Angle")]
        [Category("Appearance")]
        public double RotationAngle
        {
            get { return rotationAngle; }
            set
            {
                rotationAngle = value;
                Invalidate();
            }
        }
        
        [Description("Kind of Text Orientation")]
        [Category("Appearance")]
        public Orientation TextOrientation
        {
            get { return textOrientation; }
            set
            {
                textOrientation = value;
                Invalidate();
            }
        }

        [Description("Direction of the Text")]
        [Category("Appearance")]
        public Direction TextDirection
        {
            get { return textDirection; }
            set
            {
                textDirection = value;
                Invalidate();
            }
        }

        [Description("Display Text")]
        [Category("Appearance")]
        public override String Text
        {
            get { return text; }
            set
            {
                text = value;
                Invalidate();
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            StringFormat sf = new StringFormat();

            sf.Alignment = StringAlignment.Center;
            sf.Trimming = StringTrimming.None;
            Brush textBrush = new SolidBrush(ForeColor);
            float textWidth = g.MeasureString(text, Font).Width;
            float textHeight = g.MeasureString(text, Font).Height;
            float iRadius = 0;
            // A 100×60 client gives a radius of 60 × 0.9 / 2 = 27.
            if (ClientRectangle.Width < ClientRectangle.Height)
            {
                iRadius = ((float)ClientRectangle.Width) * 0.9f / 2F;
            }
            else
            {
                iRadius = ((float)ClientRectangle.Height) * 0.9f / 2F;
            }
            switch (textOrientation)
            {
                //Arc
                case Orientation.Arc:
                    if (text == null)
                    {
                        break;
                    }
                    // Radians per character, twice the measured text width over the radius,
                    // divided by the length: width 54, radius 27 and 4 characters give 1 radian
                    // each.
                    Single cycleAngle = 2 * textWidth / iRadius / text.Length;
                    if (textDirection == Direction.Clockwise)
                    {
                        for (Int32 i = 0; i < text.Length; i++)
                        {
                            // Point on the circle centred at (iRadius, iRadius); angle 0 lands at
                            // (0, iRadius), the left middle, and growing angles move upward and
                            // round to the right.
                            g.TranslateTransform((float)(iRadius * (1 - Math.Cos(cycleAngle * i + rotationAngle / 180D * Math.PI))),
                                                 (float)(iRadius * (1 - Math.Sin(cycleAngle * i + rotationAngle / 180D * Math.PI))));
                            // Turns each glyph to follow the circle: the -90 offset plus the
                            // RotationAngle and the position's angle converted to degrees.
                            g.RotateTransform(-90 + (float)rotationAngle + 180 * cycleAngle * i / (float)Math.PI);
                            g.DrawString(text[i].ToString(), Font, textBrush, 0, 0);
                            // Clearing after each glyph makes the next one start from the original
                            // origin instead of stacking on this one's transform.
                            g.ResetTransform();
                        }
                    }
                    else
                    {
                        for (Int32 i = 0; i < text.Length; i++)
                        {
                            // Same as the clockwise loop with the sine mirrored, so characters run
                            // downward from the left point and glyphs turn the other way.
                            g.TranslateTransform((float)(iRadius * (1 - Math.Cos(cycleAngle * i + rotationAngle / 180D * Math.PI))),
                                                 (float)(iRadius * (1 + Math.Sin(cycleAngle * i + rotationAngle / 180D * Math.PI))));
                            g.RotateTransform(-90 - (float)rotationAngle - 180 * cycleAngle * i / (float)Math.PI);
                            g.DrawString(text[i].ToString(), Font, textBrush, 0, 0);
                            g.ResetTransform();
                        }
                    }
                    break;


                // Entire circle
                case Orientation.Circle:                    
                    if (text == null)
                    {
                        break;
                    }
                    if (textDirection == Direction.Clockwise)
                    {
                        for (Int32 i = 0; i < text.Length; i++)
                        {
                            // Spaces characters 2π / length apart: 8 characters sit 45° apart and
                            // fill the whole circle whatever the text width.
                            g.TranslateTransform((float)(iRadius * (1 - Math.Cos(2 * Math.PI / text.Length * i + rotationAngle / 180D * Math.PI))),
                                                 (float)(iRadius * (1 - Math.Sin(2 * Math.PI / text.Length * i + rotationAngle / 180D * Math.PI))));
                            g.RotateTransform(-90 + (float)rotationAngle + 360f / text.Length * i);
                            g.DrawString(text[i].ToString(), Font, textBrush, 0, 0);
                            g.ResetTransform();
                        }
                    }
                    else
                    {
                        for (Int32 i = 0; i < text.Length; i++)
                        {
                            g.TranslateTransform((float)(iRadius * (1 - Math.Cos(2 * Math.PI / text.Length * i + rotationAngle / 180D * Math.PI))),
                                                 (float)(iRadius * (1 + Math.Sin(2 * Math.PI / text.Length * i + rotationAngle / 180D * Math.PI))));
                            g.RotateTransform(-90 - (float)rotationAngle - 360f / text.Length * i);
                            g.DrawString(text[i].ToString(), Font, textBrush, 0, 0);
                            g.ResetTransform();
                        }
                    }
                    break;


                // Take string entire.
                case Orientation.Rotate:
                    // Holds RotationAngle in radians for the sine and cosine below.
                    double angleCos = rotationAngle / 180D * Math.PI;
                    // Moves the origin so the rotated text lands centred in the client area; at 0°
                    // this reduces to ((Width - textWidth) / 2, (Height - textHeight) / 2).
                    g.TranslateTransform((ClientRectangle.Width + (float)(textHeight * Math.Sin(angleCos)) - (float)(textWidth * Math.Cos(angleCos))) / 2,
                                         (ClientRectangle.Height - (float)(textHeight * Math.Cos(angleCos)) - (float)(textWidth * Math.Sin(angleCos))) / 2);                    
                    g.RotateTransform((float)rotationAngle);
                    g.DrawString(text, Font, textBrush, 0, 0);
                    g.ResetTransform();
                    break;
            }
        }
    }
}
