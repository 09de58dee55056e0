/*
 * Triggers auto-saves: a Windows Forms timer started in the constructor adds its interval in whole
 * seconds to a counter on each tick, and at every multiple of 60 hands the counter and current
 * data to AutoSave off the UI thread.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using QCDatabase;

namespace QuickCalc
{
    internal class QCTimer
    {
        private readonly Timer _qcTimer;
        private readonly QCCurrentData _CurData;
        private int _secondsSinceStart;
        internal QCTimer(QCCurrentData curData, int intervall = 1000)
        {
            _CurData = curData;
            _qcTimer = new Timer {Interval = intervall};
            _qcTimer.Tick += _qcTimer_Tick;
            _qcTimer.Start();
        }

        private void _qcTimer_Tick(object sender, EventArgs e)
        {
            if (_secondsSinceStart == Int32.MaxValue)
            {
                _secondsSinceStart = 0;
            }

            // Integer division: the default 1000 ms interval adds 1 per tick.
            _secondsSinceStart += _qcTimer.Interval/1000;

            if (_secondsSinceStart % 60 == 0)
            {
                Task.Run(() => AutoSave.DoAutoSave(_secondsSinceStart, _CurData, false));
            }
        }
    }
}
