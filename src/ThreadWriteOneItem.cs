using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

namespace NORDATRO
{
    /// <summary>
    /// Writes a few items whose data is already made (ComWriteInf.szData) to one device in the
    /// background, in list order, each followed by a read-back. Each failed item is recorded in
    /// ComErrorLst as ThreadWrite does. Used for a value typed in the grid (one item) and for the
    /// 32-bit items (upper word, then lower word).
    /// </summary>
    class ThreadWriteOneItem
    {
        Thread _thread;
        bool _bAbort;
        TaskMgr _task;

        int _nWriteEqNo;
        List<ComWriteInf> _lstWritenComs;

        public event EventHandler OnComplete;

        bool _bLoadingDisp;
        public bool LoadingDisp
        {
            set { _bLoadingDisp = value; }
        }


        //初期化
        public ThreadWriteOneItem(TaskMgr task)
        {
            _task = task;
            _bAbort = false;

            // As in ThreadWrite, the thread can be started only once per instance.
            _thread = new Thread(new ThreadStart(ThreadMethod));
            _thread.IsBackground = true;
            _thread.Priority = ThreadPriority.Highest;
        }

        //パラメータ設定（実行前にコールしておいてください）
        public void SetParameter(int nEqNo, List<ComWriteInf> lstItems)
        {
            _nWriteEqNo = nEqNo;
            _lstWritenComs = lstItems;
        }

        //ライトスタート
        public void WriteStart()
        {
            _thread.Start();
        }

        public void WriteAbort()
        {
            _bAbort = true;
            _thread.Join();
        }


        //スレッド本体
        private void ThreadMethod()
        {
            int nEqNo = _nWriteEqNo;
            ushort Com, nH;
            List<ComWriteInf> lstItems = _lstWritenComs;
            double dProgressValue;
            formReadDisp frmLoad = null;

            try
            {
                frmLoad = new formReadDisp(_task);
                frmLoad.Message = Properties.Resources.msg018;
                if (_bLoadingDisp) frmLoad.ShowScreen();

                for (int ii = 0; ii < lstItems.Count; ii++)
                {
                    if (frmLoad.CancelFlag)
                    {
                        _bAbort = true;
                    }
                    if (_bAbort)
                    {
                        if (_task.QTCCom != null && _task.ComPortOpen)
                        {
                            _task.QTCCom.PortClose();
                            _task.ComPortOpen = false;
                        }
                        break;
                    }

                    Com = lstItems[ii].nCom;
                    nH = lstItems[ii].hundredsDigit;

                    // The device timeout is added to each item's own timeout because writes wait
                    // longer for a reply.
                    _task.QTCCom.TimeOut = lstItems[ii].TimeOut + _task.DeviceTimeout;

                    // The data is made by the caller; hundredsDigit is also the channel written.
                    // The read-back stores what the device holds in DataRD for the grid refresh.
                    Ecst erst = _task.Sendcomm.OneItemWrite(nEqNo, Com, nH, nH, lstItems[ii].DataNo, lstItems[ii].szData, true);
                    if (erst != Ecst._OK)
                    {
                        ThreadWrite.RecordError(_task, Com, nH, erst);

                        if (_task.Download_WriteError == false)
                        {
                            _task.Download_WriteError = true;
                        }
                    }
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();

                    //進捗表示
                    dProgressValue = (double)(ii + 1) / (double)lstItems.Count * 100;
                    frmLoad.ProgressValue = dProgressValue;
                    frmLoad.lblpercent.Text = (int)dProgressValue + "% " + Properties.Resources.msg0181 + "...";
                }

                if (_bLoadingDisp) frmLoad.CloseScreen();

                ThreadWrite.ShowResult(_task, nEqNo);
            }
            catch (Exception err)
            {
                // The progress window is closed on this path too.
                if (_bLoadingDisp && frmLoad != null && !frmLoad.IsDisposed) frmLoad.Close();
                string msg = err.Message;
                MessageBox.Show(msg, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            // Raised on every path: finished, aborted or failed.
            SendComplete();

            // Clearing both flags keeps the next operation from reporting because of this one.
            if (_task.ComunicationError[nEqNo] == true)
            {
                _task.ComunicationError[nEqNo] = false;
            }
            if (_task.Download_WriteError == true)
            {
                _task.Download_WriteError = false;
            }
        }


        //完了通知
        private void SendComplete()
        {
            EventHandler handler = OnComplete;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
    }
}
