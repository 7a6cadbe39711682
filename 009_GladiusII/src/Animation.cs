/*
 * A loading overlay that shows a caption and cycles eight images, one visible at a time, every 200
 * ms. ShowAnimation sets the caption, shows the canvas and starts the timer. Each tick hides all
 * eight images, shows the one at m_count, then steps that index forward. HideAnimation stops the
 * timer, resets the index and hides everything. A static field holds the most recently constructed
 * control for shared access.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace GladiusII
{
    /// <summary>
    /// Interaction logic for Animation.xaml
    /// </summary>
    public partial class Animation : UserControl
    {
        private static Animation m_instance;

        public Animation()
        {
            InitializeComponent();

            // Each construction overwrites the shared instance, so getInstance returns the latest
            // control, not necessarily the first.
            m_instance = this;

            this.loadAnimation.Add(ImgAnimation1);
            this.loadAnimation.Add(ImgAnimation2);
            this.loadAnimation.Add(ImgAnimation3);
            this.loadAnimation.Add(ImgAnimation4);
            this.loadAnimation.Add(ImgAnimation5);
            this.loadAnimation.Add(ImgAnimation6);
            this.loadAnimation.Add(ImgAnimation7);
            this.loadAnimation.Add(ImgAnimation8);

            // The interval is in milliseconds, and the order in which the images are added above
            // sets the frame order.
            this.m_timer.Interval = 200;
            this.m_timer.Tick += new EventHandler(OnTimer);
        }

        public static Animation getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Animation();
            }

            return m_instance;
        }

        private void OnTimer(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(delegate(object o)
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The loop assumes the list holds exactly the eight images added in the
                    // constructor. m_count is read when this posted action runs, not when the tick
                    // fired.
                    for (int i = 0; i < 8; i++)
                    {
                        (this.loadAnimation[i]).Visibility = Visibility.Hidden;
                    }

                    (this.loadAnimation[this.m_count]).Visibility = Visibility.Visible;
                }));
            });

            // Keeps the index within 0 to 7: after 7, the next tick shows frame 0 again.
            if (this.m_count < 7)
            {
                this.m_count++;
            }
            else
            {
                this.m_count = 0;
            }
        }

        private int m_count;
        private List<Image> loadAnimation = new List<Image>();
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();

        public void ShowAnimation(string strContent)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.TbContent.Text = strContent;
                this.CvMain.Visibility = Visibility.Visible;
            }));

            this.m_timer.Start();
        }

        public void HideAnimation()
        {
            // Resetting the index here makes the next ShowAnimation start from frame 0.
            this.m_count = 0;
            this.m_timer.Stop();
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.CvMain.Visibility = Visibility.Hidden;

                for (int i=0; i<8; i++)
                {
                    (this.loadAnimation[i]).Visibility = Visibility.Hidden;
                }
            }));
        }
    }
}
