/*
 * Reads a list of items from one device on a dedicated background thread, optionally with a
 * progress window that can cancel the run. The caller constructs it with the shared TaskMgr, calls
 * SetParameter, optionally sets LoadingDisp, then ReadStart; the thread sends one OneItemRead per
 * item and updates progress after each. Cancel or ReadAbort stops the loop before the next item
 * and closes the port. After the loop, even after an exception, SendComplete decodes status and
 * flag words from TaskMgr.DataRD into TaskMgr fields unless SIFReadFlg is set, then raises
 * OnComplete on the worker thread.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;

namespace NORDATRO
{
    class ThreadRead
    {
        /// <summary>
        /// Created once in the constructor; a Thread can be started only once, so every read run
        /// needs a new ThreadRead.
        /// </summary>
        Thread _thread;
        /// <summary>
        /// Set by ReadAbort or by the window's cancel flag and checked only before each item, so an
        /// item already being sent finishes first.
        /// </summary>
        bool _bAbort;
        TaskMgr _task;

        int _nReadEqNo;
        List<ComRWInf> _lstReadItems;
        /// <summary>
        /// Nothing in this class sets it to true; the exception path clears it, so SendComplete
        /// then decodes the status fields.
        /// </summary>
        public bool SIFReadFlg = false;
        bool _ReloadAfterWriteFlg;

        public event EventHandler OnComplete;

        public bool Abort 
        {
        get { return _bAbort; }
        }
        bool _bLoadingDisp;
        public bool LoadingDisp
        {
            set { _bLoadingDisp = value; }
        }
        double _dProgressValue;
        public double ProgressValue
        {
            get { return _dProgressValue; }
        }


        //初期化
        public ThreadRead(TaskMgr task)
        {
            _task = task;
            _bAbort = false;

            // As a background thread it does not keep the process alive once the main window
            // closes; the priority is fixed before the thread starts.
            _thread = new Thread(new ThreadStart(ThreadMethod));
            _thread.IsBackground = true;
            _thread.Priority = ThreadPriority.Highest;
        }


        //パラメータ設定（実行前にコールしておいてください）
        public void SetParameter(int nEqNo, List<ComRWInf> lstItems, bool ReloadAfterWriteFlg=false)
        {
            // Only stored here; ThreadMethod copies them into locals when it begins, so later
            // changes are not seen by a run already under way.
            _nReadEqNo = nEqNo;
            _lstReadItems = lstItems;
            _ReloadAfterWriteFlg = ReloadAfterWriteFlg;
        }

        //リードスタート
        public void ReadStart()
        {
            _thread.Start();
        }

        public void ReadAbort()
        {
            // Join blocks the caller until the loop sees the flag and SendComplete, including
            // every OnComplete handler, has returned.
            _bAbort = true;
            _thread.Join();
        }


        //スレッド本体
        private void ThreadMethod()
        {
            int nEqNo   = _nReadEqNo;
            ushort Com;
            int DataSize;
            int nH;
            List<ComRWInf> lstItems = _lstReadItems;
            formReadDisp frmLoad = null;

            try
            {
                // The window is created even when LoadingDisp is false, because its CancelFlag and
                // progress members are used on every item.
                frmLoad = new formReadDisp(_task);
                frmLoad.Message = Properties.Resources.msg017;

                if (_ReloadAfterWriteFlg)
                {
                    frmLoad.Message = Properties.Resources.msg161;
                }
                else
                {
                    frmLoad.Message = Properties.Resources.msg017;
                }

                // LoadingDisp must be set before ReadStart for the window to be shown here and
                // closed after the loop.
                if (_bLoadingDisp)  frmLoad.ShowScreen();

                for (int ii=0; ii<lstItems.Count; ii++)
                {
                    if (frmLoad.CancelFlag)  _bAbort = true;

                    if (_bAbort)
                    {
                        // The port is closed only if it is open, and ComPortOpen is set false so
                        // other code sees it closed.
                        if (_task.QTCCom != null && _task.ComPortOpen)
                        {
                            _task.QTCCom.PortClose();
                            _task.ComPortOpen = false;
                        }
                        break;
                    }

                    
                    Com      = lstItems[ii].nCom;
                    nH       = lstItems[ii].hundredsDigit;
                    DataSize = lstItems[ii].DataNo;

                    // Each item's own time-out is applied before its read; unlike the write
                    // thread, DeviceTimeout is not added.
                    _task.QTCCom.TimeOut = lstItems[ii].TimeOut;
                    if (lstItems[ii].Ch24Flg)
                    {
                        _task.Sendcomm.OneItemRead(nEqNo, Com, nH, DataSize, true);
                    }
                    else
                        _task.Sendcomm.OneItemRead(nEqNo, Com, nH, DataSize, false);
                    // A 50 ms pause follows every item, so a 40-item list spends at least 2
                    // seconds in pauses alone.
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();

                    //送信完了を要求側へ返す
                    _dProgressValue = (double)(ii + 1) / (double)lstItems.Count * 100;
                    // Progress is the share of items done: with 8 items, after ii = 2 it is 3 / 8
                    // × 100 = 37.5, shown as "37%" because the cast to int truncates.
                    frmLoad.ProgressValue = _dProgressValue;
                    frmLoad.lblpercent.Text = (int)_dProgressValue + "% " + Properties.Resources.msg0181 + "...";
    
                    // Also copied into TaskMgr so code holding only the task can follow the
                    // progress.
                    _task._dProgressValue = _dProgressValue;
                }

                if (_bLoadingDisp)  frmLoad.CloseScreen();

                // Checked once after the loop; the flag is cleared before the warning, so each
                // failed read is reported once.
                if (_task.ComunicationError[nEqNo])
                {
                            _task.ComunicationError[nEqNo] = false;
                            string mtxt
                                = String.Format(Properties.Resources.msg143);//受信失敗
                            MessageBox.Show(mtxt, Properties.Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception err)
            {
                SIFReadFlg = false;
                // The progress window is closed on this path too.
                if (_bLoadingDisp && frmLoad != null && !frmLoad.IsDisposed) frmLoad.Close();
                string msg = err.Message; 
                // The caption is the reflected name of the running method, ThreadMethod.
                MessageBox.Show(msg, MethodBase.GetCurrentMethod().Name);
            }
           
            // Reached after a normal end, an abort or an exception, so OnComplete is raised once
            // per run.
            SendComplete();
        }

        //完了通知
        private void SendComplete()
        {
            {
                // Copies status registers out of DataRD into decoded flags; skipped when
                // SIFReadFlg is set. The subscriber is called after this, so it sees them.
                if (!SIFReadFlg)
                {
                    //Option Flag0
                    _task.Option_InforFlag.IntData = _task.DataRD[Common.GetDicKey(2, 0)];

                    // Bit 2 of option flag 0 sets QTC1CH4Flg.
                    if (_task.Option_InforFlag.BitONCheck(BIT.B2))
                    {
                        _task.QTC1CH4Flg = true;
                    }
                    else
                        _task.QTC1CH4Flg = false;

                    //Communication Flag
                    _task.CommunnicationFlag.IntData = _task.DataRD[Common.GetDicKey(138, 0)];

                    //Event Option Flag
                    _task.EventOptionFlag.IntData = _task.DataRD[Common.GetDicKey(141, 0)];

                    _task.HeaterTypeFlag = _task.DataRD[Common.GetDicKey(140, 0)];

                    // The version word is turned into at least four hex digits by keeping the
                    // rightmost four characters of "0000" plus the hex text; if the conversion
                    // yields "1A3", the text is "01A3".
                    _task.RD_VER_number_text = API.Right("0000" + API.ConvShortToHex(_task.DataRD[Common.GetDicKey(142, 0)]), 4);

                    for (int i = 0; i < Common.MaxCHCount; i++)
                    {
                        _task.Mon1_StateFlag[i].IntData = _task.DataRD[Common.GetDicKey(103, i + 1)];
                        // StatusReadedFlg is set only while USBModeConfirmedFlg is false and is
                        // never cleared here.
                        if (!_task.USBModeConfirmedFlg)
                        {
                            _task.StatusReadedFlg = true;
                        }
                    }

                    for (int i = 0; i < Common.MaxCHCount; i++)
                    {
                        _task.Mon2_StateFlag[i].IntData = _task.DataRD[Common.GetDicKey(104, i + 1)];
                    }

                    for (int i = 1; i <= Common.MaxCHCount; i++)
                    {
                        // Channels are numbered from 1 in the keys but stored from index 0;
                        // channel 1 reads GetDicKey(135, 1) into OutPutTypeFlag[0].
                        _task.OutPutTypeFlag[i - 1] = _task.DataRD[Common.GetDicKey(135, i)];
                        _task.InPutTypeFlag[i - 1] = _task.DataRD[Common.GetDicKey(136, i)];
                    }
                }

                // Handlers run on this worker thread, not on the UI thread.
                if (OnComplete != null)
                {
                    OnComplete(this, new EventArgs());
                }
            }
        }
    }
}
