/*
 * A control that plays a looping bitmap animation. A timer tick advances a frame index, and
 * assigning the frame to actualAnimation repaints the control at once. The frames come either from
 * a caller-supplied array or from one of two built-in resource sets. StartAnimation chooses
 * between the built-in sets by reading the static flag. The "b" set is drawn inside a one-pixel
 * background border. The control stays hidden and disabled, with its timer off, whenever it is not
 * animating.
 */
namespace TripLOAMobile
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;

    public class AnimationControl : System.Windows.Forms.Control
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The control owns these bitmaps and disposes them whenever a new set replaces them and in
        /// Dispose.
        /// </summary>
        private List<Bitmap> frames;
        private int actualPosition = 0;
        private Timer fTimer;
        private Bitmap _actualAnimation;
        /// <summary>
        /// Update after Invalidate forces a synchronous paint, so each tick's frame appears at once
        /// instead of waiting for the message queue.
        /// </summary>
        private Bitmap actualAnimation
        {
            get { return _actualAnimation; }
            set
            {
                _actualAnimation = value;
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Read on every StartAnimation: true selects the "b" resource set, false the other
        /// built-in set; a change reaches a running instance only at its next start.
        /// </summary>
        public static bool USESTANDARDAPPLICATIONANIMATION = true;

        /// <summary>
        /// Tells OnPaint whether to draw with the one-pixel border offset and tells StartAnimation
        /// whether the loaded set must be swapped.
        /// </summary>
        private bool usingStandardApplicationAnimation;

        /// <summary>
        /// Built once from the black BackColor, so later BackColor changes do not reach the painted
        /// background.
        /// </summary>
        private Brush brushBackGround;

        private bool isAnimating = false;

        public AnimationControl(int intervalInMillisecond)
        {
            CommonConstructorCode(intervalInMillisecond);
            this.loadAndSetApplicationDefaultAnimation();
        }

        /// <summary>
        /// Uses a 250 ms frame interval.
        /// </summary>
        public AnimationControl()
            : this(250)
        {
        }

        public AnimationControl(int intervalInMillisecond, params Bitmap[] listOfFrames)
        {
            CommonConstructorCode(intervalInMillisecond);
            this.setFramesAnimation(listOfFrames);
        }

        public AnimationControl(params Bitmap[] listOfFrames)
        :this(250, listOfFrames)
        {
        }

        /// <summary>
        /// The control starts hidden and disabled with the timer stopped; only StartAnimation turns
        /// them on.
        /// </summary>
        private void CommonConstructorCode(int intervalInMillisecond)
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(0, 0, 0);
            brushBackGround = new SolidBrush(BackColor);
            fTimer = new Timer();
            fTimer.Tick += new EventHandler(timer_Tick);
            fTimer.Interval = intervalInMillisecond;

            this.Enabled = false;
            this.Visible = false;
            fTimer.Enabled = false;
        }

        public void setFramesAnimation(Bitmap[] listOfFrames)
        {
            // The frames are copied into a new list, so later changes to the caller's array do not
            // affect the animation. They replace those of the default set, which are released,
            // and have no border.
            if (frames != null)
                foreach (Bitmap frame in frames)
                    frame.Dispose();
            // Custom frames survive StartAnimation only while the static flag is false; when it is
            // true they are swapped for the application set.
            this.usingStandardApplicationAnimation = false;
            frames = new List<Bitmap>(listOfFrames);
            // Both size and first frame come from element 0, so the array needs at least one frame
            // or indexing throws.
            this.Size = new System.Drawing.Size(listOfFrames[0].Width, listOfFrames[0].Height);
            this.actualAnimation = listOfFrames[0];
        }
        private void loadAndSetMobileDefaultAnimation()
        {
            this.usingStandardApplicationAnimation = false;
            if (frames != null)
            {
                foreach (var item in frames)
                {
                    item.Dispose();
                }
                // The existing list is kept and refilled with the 11 frames below.
                frames.Clear();
            }
            frames.Add(Properties.Resources.Win_1);
            frames.Add(Properties.Resources.Win_2);
            frames.Add(Properties.Resources.Win_3);
            frames.Add(Properties.Resources.Win_4);
            frames.Add(Properties.Resources.Win_5);
            frames.Add(Properties.Resources.Win_6);
            frames.Add(Properties.Resources.Win_7);
            frames.Add(Properties.Resources.Win_8);
            frames.Add(Properties.Resources.Win_9);
            frames.Add(Properties.Resources.Win_10);
            frames.Add(Properties.Resources.Win_11);
            // This set is drawn at (0, 0), so the control is exactly one frame in size with no
            // border.
            this.Size = new System.Drawing.Size(frames[0].Width, frames[0].Height);
            this.actualAnimation = frames[0];
        }

        private void loadAndSetApplicationDefaultAnimation()
        {
            this.usingStandardApplicationAnimation = true;
            if (frames != null)
            {
                foreach (var item in frames)
                {
                    item.Dispose();
                }
                frames.Clear();
            }
            frames = new List<Bitmap>();
            frames.Add(Properties.Resources.Win_1b); 
            frames.Add(Properties.Resources.Win_2b);
            frames.Add(Properties.Resources.Win_3b);
            frames.Add(Properties.Resources.Win_4b);
            frames.Add(Properties.Resources.Win_5b);
            frames.Add(Properties.Resources.Win_6b);
            frames.Add(Properties.Resources.Win_7b);
            frames.Add(Properties.Resources.Win_8b);
            frames.Add(Properties.Resources.Win_9b);
            frames.Add(Properties.Resources.Win_10b);
            frames.Add(Properties.Resources.Win_11b);
            // Adds one pixel on each side for a border that OnPaint fills with the background; a
            // 32×32 frame gives a 34×34 control.
            this.Size = new System.Drawing.Size(frames[0].Width + 2, frames[0].Height + 2);
            this.actualAnimation = frames[0];
        }

        public void StartAnimation()
        {
            // Stopping before the reload clears isAnimating, so the block below restarts the timer
            // on the new set.
            if (AnimationControl.USESTANDARDAPPLICATIONANIMATION)
            {
                if (!usingStandardApplicationAnimation)
                {
                    StopAnimation();
                    loadAndSetApplicationDefaultAnimation();
                }
            }
            else
            {
                if (usingStandardApplicationAnimation)
                {
                    StopAnimation();
                    loadAndSetMobileDefaultAnimation();
                }
            }

            // A call while already running changes nothing and keeps the current position.
            if (!isAnimating)
            {
                isAnimating = true;
                this.Enabled = true;
                this.Visible = true;
                // Only the index resets; the shown bitmap stays until the first tick, which
                // displays index 1 because getNextAnimation increments before returning.
                actualPosition = 0;
                fTimer.Enabled = true;
            }
        }

        public void StopAnimation()
        {
            // Repeated stops are no-ops; the repaint after hiding lets the area behind the control
            // redraw.
            if (isAnimating)
            {
                isAnimating = false;
                this.Enabled = false;
                this.Visible = false;
                fTimer.Enabled = false;
                this.Invalidate();
                this.Update();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
           //empty method to not paint background at all
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            // With OnPaintBackground empty, this fill is the only clearing of old pixels, and it
            // also paints the border around the standard set.
            g.FillRectangle(brushBackGround, pe.ClipRectangle);
            if (usingStandardApplicationAnimation)
            {
                g.DrawImage(actualAnimation, 1, 1);
            }
            else
            {
                g.DrawImage(actualAnimation, 0, 0);
            }
            base.OnPaint(pe);
        }

        /// <summary>
        /// Increments, then wraps: with 11 frames, position 10 becomes 11, then 0, so the loop
        /// never runs past the list.
        /// </summary>
        private int getNextAnimation()
        {
            actualPosition++;
            actualPosition = actualPosition % frames.Count;
            return actualPosition;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Called on the UI thread by the forms timer; the setter repaints immediately.
            int newFramePosition = getNextAnimation();
            actualAnimation = frames[newFramePosition];
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The timer stops with it, and the brush and frames are released.
                fTimer.Dispose();
                brushBackGround.Dispose();
                // This includes the frame currently held by actualAnimation, so no paint may
                // follow.
                foreach (Bitmap frame in frames)
                    frame.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
