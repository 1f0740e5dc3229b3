/*
 * Extends the tab control so each tab header shows a 13 by 13 close image at its right end and
 * reports clicks on it. OnDrawItem paints every header's image and text. OnMouseMove repaints the
 * images, using the active image under the pointer. OnMouseDown hit-tests the selected tab's
 * button and raises OnClosing, then OnClose. All three place the button 16 pixels left of the tab
 * rectangle's right edge at a fixed y of 5, so any layout change has to be made in all three.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Profiler.Properties;

namespace Profiler.Controls
{
    public class TabControlEx : TabControl
    {
        public TabControlEx()
        {
        }

        /// <summary>
        /// Carries the index of the tab whose close button was clicked. It starts at -1 until the
        /// constructor sets it, and handlers can overwrite it through the setter.
        /// </summary>
        public class CloseEventArgs : EventArgs
        {
            private int nTabIndex = -1;

            public CloseEventArgs( int nTabIndex )
            {
                this.nTabIndex = nTabIndex;
            }

            public int TabIndex
            {
                get
                {
                    return nTabIndex;
                }
                set
                {
                    nTabIndex = value;
                }
            }
        }

        /// <summary>
        /// Same shape as CloseEventArgs. It is sent first, so handlers see the index before OnClose
        /// is raised.
        /// </summary>
        public class ClosingEventArgs : EventArgs
        {
            private int nTabIndex = -1;

            public ClosingEventArgs( int nTabIndex )
            {
                this.nTabIndex = nTabIndex;
            }

            public int TabIndex
            {
                get
                {
                    return nTabIndex;
                }
                set
                {
                    nTabIndex = value;
                }
            }
        }

        public delegate void OnHeaderCloseDelegate( object sender, CloseEventArgs e );
        public delegate void OnHeaderClosingDelegate( object sender, ClosingEventArgs e );

        /// <summary>
        /// Both events start with no handlers, and OnMouseDown checks each for null before raising
        /// it.
        /// </summary>
        public event OnHeaderCloseDelegate OnClose = null;
        public event OnHeaderClosingDelegate OnClosing = null;

        /// <summary>
        /// Repaints every header, not only the item given in e, so one call redraws the whole
        /// strip. Example: a tab rectangle at X 100 with width 80 gets its image at x 164 to 177, y
        /// 5 to 18.
        /// </summary>
        protected override void OnDrawItem( DrawItemEventArgs e )
        {
            RectangleF rectHeader = RectangleF.Empty;

            for( int i = 0; i < TabCount; i++ )
            {
                if( i != SelectedIndex )
                {
                    rectHeader = GetTabRect( i );

                    using( Bitmap bmp = new Bitmap( Resources.Close ) )
                    {
                        // The y of 5 is measured from the control's top, not from the tab
                        // rectangle, and the same is true in the hit tests.
                        e.Graphics.DrawImage( bmp, rectHeader.X + rectHeader.Width - 16, 5, 13, 13 );
                    }
                }
                else
                {
                    rectHeader = GetTabRect( i );

                    using( Bitmap bmp = new Bitmap( Resources.Close ) )
                    {
                        e.Graphics.DrawImage( bmp, rectHeader.X + rectHeader.Width - 16, 5, 13, 13 );
                    }
                }

                // Document header string
                string strHeader = TabPages[ i ].Text;
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                sf.FormatFlags = StringFormatFlags.NoWrap;
                // Narrows the text area by the 16 pixels the button occupies, so with NoWrap a
                // long title is clipped before the image. In the example above the text gets width
                // 64.
                rectHeader.Width -= 16;

                using( SolidBrush brForeground = new SolidBrush( TabPages[ i ].ForeColor ) )
                {
                    e.Graphics.DrawString( strHeader, this.Font, brForeground, rectHeader, sf );
                }
                sf.Dispose();
            }
        }

        protected override void OnMouseDown( MouseEventArgs e )
        {
            base.OnMouseDown( e );

            // Without a tab page there is no close button
            if( SelectedIndex < 0 )
            {
                return;
            }

            // Reference to the tab page header
            RectangleF rectHeader = GetTabRect( SelectedIndex );

            // Calc position of X (close) button
            rectHeader = new RectangleF( rectHeader.X + rectHeader.Width - 16, 5, 13, 13 );

            // Check if X (close) button was clicked
            Point pt = new Point( e.X, e.Y );
            // Only the selected tab's button is tested. The base call has already selected the
            // tab under the mouse, so the close button of an inactive tab closes it too.
            // OnClosing always fires before OnClose, and both carry the same SelectedIndex.
            if( true == rectHeader.Contains( pt ) )
            {
                if( OnClosing != null )
                {
                    OnClosing( this, new ClosingEventArgs( SelectedIndex ) );
                }

                if( OnClose != null )
                {
                    OnClose( this, new CloseEventArgs( SelectedIndex ) );
                }
            }
        }

        /// <summary>
        /// Draws straight onto the control through CreateGraphics, so the hover image lasts only
        /// until the next OnDrawItem paint brings back the plain Close image. Nothing is drawn in
        /// the designer.
        /// </summary>
        protected override void OnMouseMove( MouseEventArgs e )
        {
            base.OnMouseMove( e );

            if( !DesignMode )
            {
                // Get Graphics object
                Graphics g = CreateGraphics();
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Every tab's button is redrawn on each move, which is what switches the active
                // image back off once the pointer leaves a button.
                for( int i = 0; i < TabCount; i++ )
                {
                    // Reference to the tab page header
                    RectangleF rectHeader = GetTabRect( i );

                    // Calc position of X (close) button
                    rectHeader = new RectangleF( rectHeader.X + rectHeader.Width - 16, 5, 13, 13 );

                    // Check if mouse if over X (close) button
                    Point pt = new Point( e.X, e.Y );
                    if( true == rectHeader.Contains( pt ) )
                    {
                        using( LinearGradientBrush lBrush = new LinearGradientBrush(
                            rectHeader, SystemColors.Control, SystemColors.ControlLight, LinearGradientMode.Vertical ) )
                        {
                            using( Bitmap bmp = new Bitmap( Resources.CloseAct ) )
                            {
                                // rectHeader already holds the button area rather than the tab, so
                                // its X is used as is, without the 16-pixel offset.
                                g.DrawImage( bmp, rectHeader.X , 5, 13, 13 );
                            }
                        }
                    }
                    else
                    {
                        using( Bitmap bmp = new Bitmap( Resources.Close ) )
                        {
                            g.DrawImage( bmp, rectHeader.X, 5, 13, 13 );
                        }
                    }
                }
                g.Dispose();
            }
        }
    }
}
