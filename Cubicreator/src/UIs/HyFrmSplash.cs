/*
 * Shows a borderless splash window with a progress bar, three text labels and a fade-in and
 * fade-out, all driven by static members that share one form instance and one thread reference. On
 * Windows, ShowForm runs the form on its own STA background thread with a message loop. On other
 * platforms the form is shown directly on the caller's thread. SetLoadPercent can be called from
 * any thread and moves the update onto the bar's own thread when needed. CloseForm queues a
 * one-second pause and then a fade-out driven by the form's timer, whose last tick closes the form
 * and clears the thread reference; CloseForce closes at once, and both do nothing unless ShowForm
 * has run.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Reflection;
using Cubicreator.Properties;
using Cubicreator.UIs.UIComponents;
using Cubicreator.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UIs
{
	public class HyFrmSplash : Form
	{		
		/// <summary>
		/// The one form that is shown, assigned in ShowThread; it is not reset when the form
		/// closes.
		/// </summary>
		private static HyFrmSplash m_Instance = null;
		/// <summary>
		/// Set by ShowForm and cleared when the fade-out ends or CloseForce runs; while it is set,
		/// a second ShowForm returns early, and both close methods need it.
		/// </summary>
		private static Thread m_SplashThread = null;
		/// <summary>
		/// Static so that SetLoadPercent can reach the bar without the instance; each new form
		/// replaces it.
		/// </summary>
		private static HyColorProgressBar m_Progressbar;
		/// <summary>
		/// Direction of the fade: true raises Opacity on each tick until 1.0, and false lowers it
		/// until the form closes.
		/// </summary>
		private bool m_Showing;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer m_Timer;

		private HyFrmSplash()
		{
			//
			// Windows 窗体设计器支持所必需的
			//			
			InitializeComponent();
            // Replaces the white background that InitializeComponent sets.
            BackColor = HyMiretoConstant.Theme.GL_BACK_COLOR;

            m_Progressbar = new HyColorProgressBar();
            m_Progressbar.BarColor = Color.FromArgb(39,169,225);
            m_Progressbar.Dock = DockStyle.Bottom;
            this.Controls.Add(m_Progressbar);

              

            Label logolabel = new Label();
            logolabel.Location = new Point(39, 143);
            logolabel.ForeColor = Color.FromArgb(163, 163, 163);
            logolabel.Font = new Font(HyFontManager.GetInstance().GetFontFamilyByFontName("Open Sans Light"), 18F, FontStyle.Bold, GraphicsUnit.Pixel);
            logolabel.Text = "3D Printer";
            logolabel.AutoSize = true;
            logolabel.BackColor = Color.Transparent;
            logolabel.Margin = new Padding(0);
            logolabel.Padding = new Padding(0);

            Controls.Add(logolabel);

            Label logolabel1 = new Label();
            logolabel1.Location = new Point(39, 175);
            logolabel1.ForeColor = Color.FromArgb(163, 163, 163);
            logolabel1.Font = new Font(HyFontManager.GetInstance().GetFontFamilyByFontName("Open Sans Light"), 18F, FontStyle.Bold, GraphicsUnit.Pixel);
            logolabel1.Text = "Software";
            logolabel1.AutoSize = true;
            logolabel1.BackColor = Color.Transparent;
            logolabel1.Margin = new Padding(0);
            logolabel1.Padding = new Padding(0);

            Controls.Add(logolabel1);

            Label logolabel2 = new Label();
            logolabel2.Location = new Point(39, 206);
            logolabel2.ForeColor = Color.FromArgb(163, 163, 163);
            logolabel2.Font = new Font(HyFontManager.GetInstance().GetFontFamilyByFontName("Open Sans Light"), 18F, FontStyle.Bold, GraphicsUnit.Pixel);
            Assembly asm = Assembly.GetExecutingAssembly();
            Version ver = asm.GetName().Version;
            string productVersion = String.Format("{0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
            logolabel2.Text = String.Format("Cubicreator {0}", productVersion);
            logolabel2.AutoSize = true;
            logolabel2.BackColor = Color.Transparent;
            logolabel2.Margin = new Padding(0);
            logolabel2.Padding = new Padding(0);

            Controls.Add(logolabel2);
		}
 

		/// <summary> 
        /// 显示Splash
        /// </summary>
		public static void ShowForm()
		{
			if(m_SplashThread != null)
			{
				return;
			}
			// The thread object is created even on the path that never starts it, because
			// ShowThread compares the current thread against it.
			m_SplashThread = new Thread(new ThreadStart(ShowThread));
			m_SplashThread.IsBackground = true;
			m_SplashThread.SetApartmentState(ApartmentState.STA);
			// Mono's libgdiplus draws text through pango, which two UI threads must not use at
			// once: there the splash lives on the calling thread.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				ShowThread();
				return;
			}

			m_SplashThread.Start();
		}

		public static void SetLoadPercent(int nValue)
		{
			if (m_Progressbar != null)
			{
				// A bar owned by the splash thread is set on that thread.
				if (m_Progressbar.InvokeRequired)
				{
					// The delegate re-enters SetLoadPercent on the owning thread, where
					// InvokeRequired is false and the value is set; BeginInvoke returns without
					// waiting.
					m_Progressbar.BeginInvoke(new MethodInvoker(delegate { SetLoadPercent(nValue); }));
					return;
				}
				m_Progressbar.Value = nValue;
				// On the thread that builds the main window the bar is painted at once.
				m_Progressbar.Update();
			}
		}

		private static void ShowThread()
		{
			m_Instance = new HyFrmSplash();
			m_Instance.m_Showing = true;
			// Starts half transparent; with a 50 ms timer and steps of 0.05, the fade-in reaches
			// 1.0 after 10 ticks, about half a second.
			m_Instance.Opacity = 0.50;
			m_Instance.StartTimer();
			// True when ShowForm called this directly, because that thread object was never
			// started.
			if (Thread.CurrentThread != m_SplashThread)
			{
				m_Instance.Show();
				m_Instance.Refresh();
				// No message loop runs here yet: the labels are painted now.
				foreach (Control oCtrl in m_Instance.Controls) oCtrl.Update();
				return;
			}
			// Blocks this thread in the form's message loop until the form closes, which then ends
			// the background thread.
			Application.Run(m_Instance);
		}
		public static void CloseForm()
		{
			if(m_SplashThread == null)
			{
				return;
			}
			if(m_Instance == null)
			{
				return;
			}
			try
			{
				// DelayedClose runs later on the form's own thread; any exception thrown while
				// queuing it is logged and not rethrown.
				m_Instance.BeginInvoke(new MethodInvoker(m_Instance.DelayedClose));
			}
			catch(Exception e)
			{
				HyTrace.WriteLineError(e);
			}		
		}

		public static void CloseForce()
		{
			if(m_SplashThread == null)
			{
				return;
			}
			if(m_Instance == null)
			{
				return;
			}
			// Cleared as the fade-out does, so the splash can be shown again; the form is closed
			// on its own thread.
			m_SplashThread = null;
			// Invoke waits until Close has run on the form's thread.
			m_Instance.Invoke(new MethodInvoker(m_Instance.Close));
		}

		public static void SetStatus(string str)
		{
			HyFrmSplash splash = m_Instance;
			if(splash != null)
			{				
			}
		}

		/// <summary>
		/// Runs on the form's thread; the Sleep keeps the fully shown splash on screen for one
		/// second, and that thread handles no messages meanwhile; then the timer restarts in the
		/// fade-out direction.
		/// </summary>
		public void DelayedClose()
		{
			SetStatus("Initialization done.");
			Refresh();
			Thread.Sleep(1000);
			m_Showing = false;
			StartTimer();
		}

		private void StartTimer()
		{
			m_Timer.Enabled = true;
		}

		private void PauseTimer()
		{
			m_Timer.Enabled = false;
		}

		private void OnSplashTimerTick(object sender, EventArgs e)
		{
			if(m_Showing)
			{
				Opacity += 0.05;
				// Compared with >= and not ==, so the fade ends even when repeated 0.05 steps do
				// not land exactly on 1.0.
				if (Opacity >= 1.00)
				{
					Opacity = 1.00;
					PauseTimer();
				}
			}
			else
			{
				// From 1.0, the fade-out takes 20 ticks of 0.05, about one second at 50 ms per
				// tick.
				Opacity -= 0.05;
				if (Opacity <= 0.00)
				{
					Opacity = 0.00;
					PauseTimer();
					// Unhooking and disposing the timer stops any further ticks; clearing
					// m_SplashThread lets ShowForm show a new splash.
					m_Timer.Tick -= new EventHandler(OnSplashTimerTick);
					m_Timer.Dispose();
					m_SplashThread = null;
					m_Instance.Close();
				}
			}
		}
 
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the timer created in InitializeComponent.
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_Timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// m_Timer
			// 
			this.m_Timer.Interval = 50;
			this.m_Timer.Tick += new System.EventHandler(this.OnSplashTimerTick);
			//
			// HyFrmSplash
			// 				
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = global::Cubicreator.Properties.Resources.cubicreator_splash;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(800, 400);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "HyFrmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmSplash";
			this.TopMost = true;
			this.ResumeLayout(false);

		}

        #endregion
    }		
}
