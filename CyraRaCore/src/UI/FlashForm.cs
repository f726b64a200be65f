using System;
using System.Windows.Forms;

namespace CyraRa.Core.UI
{
	/// <summary>
	/// A form that fades in up to MaxOpacity, stays for WindowLifetime milliseconds, then fades
	/// out and hides itself. It is hidden, not closed, so FadeIn can show it again.
	/// </summary>
	public class FlashForm : Form
	{
		private const int FadeTicks = 10;

		private Timer fadeTimer;
		private float maxOpacity = 1F;
		private int windowLifetime = 3000;
		private int ticks;

		public FlashForm()
		{
			fadeTimer = new Timer();
			fadeTimer.Interval = 50;
			fadeTimer.Tick += new EventHandler(fadeTimer_Tick);
		}

		/// <summary>
		/// Opacity reached at the end of the fade-in, from 0 to 1.
		/// </summary>
		public float MaxOpacity
		{
			get { return maxOpacity; }
			set { maxOpacity = value; }
		}

		/// <summary>
		/// Milliseconds the form stays at MaxOpacity before it fades out.
		/// </summary>
		public int WindowLifetime
		{
			get { return windowLifetime; }
			set { windowLifetime = value; }
		}

		/// <summary>
		/// Shows the form from transparent and starts the fade; a form already showing starts over.
		/// </summary>
		public void FadeIn()
		{
			ticks = 0;
			Opacity = 0;
			if (!Visible)
				Show();
			fadeTimer.Start();
		}

		private void fadeTimer_Tick(object sender, EventArgs e)
		{
			ticks++;
			int holdTicks = windowLifetime / fadeTimer.Interval;
			if (ticks <= FadeTicks)
			{
				Opacity = maxOpacity * ticks / FadeTicks;
			}
			else if (ticks > FadeTicks + holdTicks)
			{
				int left = 2 * FadeTicks + holdTicks - ticks;
				if (left > 0)
				{
					Opacity = maxOpacity * left / FadeTicks;
				}
				else
				{
					fadeTimer.Stop();
					Hide();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				fadeTimer.Dispose();
			base.Dispose(disposing);
		}
	}
}
