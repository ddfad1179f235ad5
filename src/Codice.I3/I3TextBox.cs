/*
 * Text box that raises DelayedTextChanged once typing pauses. Each text change restarts a timer,
 * and the first tick stops it and raises the event, so a burst of edits closer together than the
 * interval (250 ms by default) yields one event. Read-only boxes leave the tab order and can no
 * longer be selected.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Codice.I3
{
	public class I3TextBox : TextBox
	{
		public event EventHandler DelayedTextChanged;

		#region private members
		private Timer mTimer;
		private int mTimerInterval = 250;
		#endregion

		#region public properties
		public int DelayedTextChangedMilliseconds
		{
			get { return mTimerInterval; }
			// The new interval is also applied to the timer itself.
			set { mTimerInterval = value; mTimer.Interval = mTimerInterval; }
		}
		#endregion
		
		#region constructors/destructors
		public I3TextBox()
		{
			BorderStyle = BorderStyle.FixedSingle;	
            mTimer = new Timer();
            mTimer.Interval = mTimerInterval;
            mTimer.Tick += new EventHandler(mTimer_Tick);
		}

		protected override void Dispose(bool disposing)
		{
			I3Control.TryDisposeObject(mTimer);
			base.Dispose(disposing);
		}
		#endregion

		#region override methods
		protected override void OnTextChanged(EventArgs e)
		{
			mTimer.Stop();
			mTimer.Start();
			base.OnTextChanged (e);
		}

		private void mTimer_Tick(object sender, EventArgs e)
		{
			// Stopping here makes the event fire once per pause instead of once every interval.
			mTimer.Stop();

			if (DelayedTextChanged != null)
			{
                DelayedTextChanged(this, e);
			}
		}

		protected override void OnReadOnlyChanged(EventArgs e)
		{
			base.OnReadOnlyChanged (e);

			this.TabStop = !this.ReadOnly;
			this.SetStyle(ControlStyles.Selectable, !this.ReadOnly);
		}
		#endregion
	}
}
