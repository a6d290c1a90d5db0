/*
 * Sends a list of items from TaskMgr.DataRD to one device on a background thread, using the same
 * SetParameter, start and cancel pattern as the read thread. For each item it builds a hex string
 * of 16-bit values in one of three layouts and writes it with OneItemWrite, recording each failed
 * result in the task's error list and in Download_WriteError. If the loop finishes without an
 * exception, one summary warning is shown. SendComplete then either restores DataRD from
 * DataTemporary after a failure or marks the data as current, and raises OnComplete; the two error
 * flags are cleared last.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

namespace NORDATRO
{
    class ThreadWrite
    {
        /// <summary>
        /// One thread per object; a thread cannot be restarted, so every write needs a new
        /// ThreadWrite.
        /// </summary>
        Thread _thread;
        bool _bAbort;
        TaskMgr _task;

        int _nWriteEqNo;
        List<ComRWInf> _lstWritenComs;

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
        public ThreadWrite(TaskMgr task)
        {
            _task = task;
            _bAbort = false;

            _thread = new Thread(new ThreadStart(ThreadMethod));
            _thread.IsBackground = true;
            _thread.Priority = ThreadPriority.Highest;
        }

        //パラメータ設定（実行前にコールしておいてください）
        public void SetParameter(int nEqNo, List<ComRWInf> lstItems)
        {
            // Only stored; ThreadMethod takes its own copies of both when it starts.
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
            // Join waits for the current write, the completion steps and OnComplete handlers, and
            // for any result message box still open.
            _bAbort = true;
            _thread.Join();
        }


        //スレッド本体
        private void ThreadMethod()
        {
            int nEqNo   = _nWriteEqNo;
            string key;
            string SendData = "";
            int DataSize;
            ushort Com, nH;
            short sData;
            List<ComRWInf> lstItems = _lstWritenComs;
            formReadDisp frmLoad = null;

            try
            {
                // Created even without LoadingDisp, because its CancelFlag and progress members
                // are used on every item.
                frmLoad = new  formReadDisp(_task);
                frmLoad.Message = Properties.Resources.msg018;
                if (_bLoadingDisp)  frmLoad.ShowScreen();

                for (int ii=0; ii<lstItems.Count; ii++)
                {
                    if (frmLoad.CancelFlag)
                    {
                        _bAbort = true;
                    }
                    if (_bAbort)
                    {
                        // After the break, ShowResult and SendComplete still run for the items
                        // already written.
                        if (_task.QTCCom != null && _task.ComPortOpen)
                        {
                            _task.QTCCom.PortClose();
                            _task.ComPortOpen = false;
                        }
                        break;
                    }

                   

                    Com     = lstItems[ii].nCom;
                    nH      = lstItems[ii].hundredsDigit;
                    DataSize = lstItems[ii].DataNo;
      
                    // Writes wait longer than reads: the item's time-out plus the task-wide
                    // DeviceTimeout.
                    _task.QTCCom.TimeOut = lstItems[ii].TimeOut + _task.DeviceTimeout;
                    SendData = "";

                    // DataSize 0 means a single value addressed by Com and nH, sent as exactly
                    // four hex digits.
                    if (DataSize == 0)
                    {
                        // 1項目通信
                        key = Common.GetDicKey(Com, nH);
                        sData = _task.DataRD[key];
                        // Each value becomes four hex digits by padding with zeros and keeping the
                        // rightmost four; if the conversion yields "7F", the text added is "007F".
                        SendData = SendData + API.Right("0000" + API.ConvShortToHex(sData), 4);
                    }
                    else if (nH == 0)
                    {
                        // 1項目CHデータ一括通信

                        for (ushort jj = 0; jj < DataSize; jj++)
                        {
                            // With nH 0, DataSize consecutive addresses from Com are sent with
                            // second key part 0; Com 20 with DataSize 3 sends keys (20,0), (21,0),
                            // (22,0), 12 hex digits in all.
                            key = Common.GetDicKey((ushort)(Com + jj), nH);
                            sData = _task.DataRD[key];
                            SendData = SendData + API.Right("0000" + API.ConvShortToHex(sData), 4);
                        }
                    }
                    else
                    {
                        // 全CH通信
                        for (ushort jj = 0; jj < (DataSize / 4); jj++)
                        {
                            ushort nn = (ushort)(Com + jj);
                            for (int kk = 1; kk < 5; kk++)
                            {
                                // DataSize here counts values over four channels: DataSize 8 from
                                // Com 30 sends (30,1) to (30,4), then (31,1) to (31,4), in that
                                // order.
                                key = Common.GetDicKey((ushort)(Com + jj), kk);
                                sData = _task.DataRD[key];
                                SendData = SendData + API.Right("0000" + API.ConvShortToHex(sData), 4);
                            }
                        }
                    }
                    // The whole string for the item goes out in one call, and its Ecst result
                    // drives the error handling below.
                    Ecst erst = _task.Sendcomm.OneItemWrite(nEqNo, Com, nH, nH, DataSize, SendData, false);
                    if (erst != Ecst._OK)
                    {
                        // Each non-OK result is added to the error list and the loop moves on, so
                        // one failure does not stop the remaining writes.
                        RecordError(_task, Com, nH, erst);
                    }
                    // Latches true on the first failure and stays set through ShowResult and
                    // SendComplete; only the end of ThreadMethod clears it.
                    if (_task.Download_WriteError == false && erst != Ecst._OK)
                    {
                        _task.Download_WriteError = true;
                    } 
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();

                    //送信完了を要求側へ返す
                    _dProgressValue = (double)(ii + 1) / (double)lstItems.Count * 100;
                    // Items finished over items total, e.g. 5 of 20 gives 25; unlike the read
                    // thread, the value is not copied into TaskMgr.
                    frmLoad.ProgressValue = _dProgressValue;
                    frmLoad.lblpercent.Text = (int)_dProgressValue + "% " + Properties.Resources.msg0181 + "...";
                }

                if (_bLoadingDisp)  frmLoad.CloseScreen();

                // On an abort this still reports the errors of the items written before the break.
                ShowResult(_task, nEqNo);
             
            }

            catch (Exception err)
            {
                // The progress window is closed on this path too.
                if (_bLoadingDisp && frmLoad != null && !frmLoad.IsDisposed) frmLoad.Close();
                string msg = err.Message;
                MessageBox.Show(msg, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            // Must run before the flags below are cleared, because its rollback decision reads
            // ComunicationError and Download_WriteError.
            SendComplete();
            if (_task.ComunicationError[nEqNo] == true)
            {
                // Both flags are reset after each run so the next write starts from false.
                _task.ComunicationError[nEqNo] = false;
            }
            if (_task.Download_WriteError == true)
            {
                _task.Download_WriteError = false;
            }
           
        }


        /// <summary>
        /// 設定不可・通信エラーの項目を通信エラーリストに登録する（ThreadWriteOneItemと共通）
        /// </summary>
        internal static void RecordError(TaskMgr task, ushort Com, ushort nH, Ecst erst)
        {
            // Adds one entry at index ComErrorNo across the four parallel arrays, then advances
            // ComErrorNo by exactly one, keeping them aligned.
            task.ComErrorLst.KmkIndex[task.ComErrorNo] = Com;
            task.ComErrorLst.CHIndex[task.ComErrorNo] = nH;
            task.ComErrorLst.ErrorIndex[task.ComErrorNo] = erst;
            // For an _ATStat result, each of the seven listed item numbers picks a memo index from
            // 1 to 7; Com 59 gives 3. Any other Com leaves that MemoStrIndex slot unchanged, while
            // every non-_ATStat error stores 0.
            if (erst == Ecst._ATStat)
            {
                switch (Com)
                {
                    case 5:
                        task.ComErrorLst.MemoStrIndex[task.ComErrorNo] = 1; // OffSET 設定が不可のため
                        break;
                    case 56:
                        task.ComErrorLst.MemoStrIndex[task.ComErrorNo] = 2; // Time Proportion 設定が不可のため
                        break;
                    case 59:
                        task.ComErrorLst.MemoStrIndex[task.ComErrorNo] = 3; // Current Limiter 設定が不可のため
                        break;
                    case 62:
                        task.ComErrorLst.MemoStrIndex[task.ComErrorNo] = 4; // Emission 設定が不可のため
                        break;
                    case 72:
                        task.ComErrorLst.MemoStrIndex[task.ComErrorNo] = 5; // Sensor Format 設定が不可のため
                        break;
                    case 89:
                        task.ComErrorLst.MemoStrIndex[task.ComErrorNo] = 6; // PV Temp Unit Format 設定が不可のため
                        break;
                    case 7:
                        task.ComErrorLst.MemoStrIndex[task.ComErrorNo] = 7; // Output-2 Assign 設定が不可のため
                        break;
                    default:
                        break;
                }
            }
            else
            {
                task.ComErrorLst.MemoStrIndex[task.ComErrorNo] = 0;
            }
            task.ComErrorNo++;
        }

        /// <summary>
        /// 書込み結果のメッセージ表示（ThreadWriteOneItemと共通）
        /// </summary>
        internal static void ShowResult(TaskMgr task, int nEqNo)
        {
            // Four outcomes: communication error with setting failures shows msg150, communication
            // error alone shows msg144, setting failures alone show msg150, and neither shows
            // nothing. FormErrorUpdateReq is set on any failure, DownloadloadComunicationError
            // only on a communication error; no flag is cleared here.
            if (task.ComunicationError[nEqNo])
            {
                task.DownloadloadComunicationError = true;
                task.FormErrorUpdateReq = true;
                if (task.Download_WriteError == true)
                    {
                        task.FormErrorUpdateReq = true;
                        string mtxt
                              = String.Format(Properties.Resources.msg150);// 一部のデータ設定が不可のため
                        MessageBox.Show(mtxt, Properties.Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        string mtxt
                             = String.Format(Properties.Resources.msg144);// Communication error at data transfer.
                        MessageBox.Show(mtxt, Properties.Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
            }
            else
            {
                if (task.Download_WriteError == true)
                {
                        task.FormErrorUpdateReq = true;
                        string mtxt
                             = String.Format(Properties.Resources.msg150);  // 一部のデータ設定が不可のため
                        MessageBox.Show(mtxt, Properties.Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }


        //完了通知
        private void SendComplete()
        {
            {
                string key;
                int DataNo;
                ushort Com;
                ushort hundredsDigit;
                // The rollback covers the full _AllRD list from GetItemList, not just the items
                // written in this run.
                List<ComRWInf> lstItems = _task.GetItemList(EListType._AllRD, 0);

                // _CopyData and _ReadFile are handled identically: after a failure DataTemporary
                // is copied back into DataRD over the same three key layouts used when sending.
                // After success RDFStat becomes _QTCFile, so the _ReadFile check below cannot also
                // fire on the same call. Any other RDFStat leaves DataRD and the state untouched.
                if (_task.RDFStat == ERDFs._CopyData)
                {
                    if (_task.ComunicationError[_nWriteEqNo] || _task.Download_WriteError == true)
                    {
                        for (int ii = 0; ii < lstItems.Count; ii++)
                        {
                            Com = lstItems[ii].nCom;
                            hundredsDigit = lstItems[ii].hundredsDigit;
                            DataNo = lstItems[ii].DataNo;
                            if (DataNo == 0)
                            {
                                key = Common.GetDicKey(Com, hundredsDigit);
                                _task.DataRD[key] = _task.DataTemporary[key];
                            }
                            else if (hundredsDigit == 0)
                            {
                                for (ushort jj = 0; jj < DataNo; jj++)
                                {
                                    key = Common.GetDicKey((ushort)(Com + jj), hundredsDigit);
                                    _task.DataRD[key] = _task.DataTemporary[key];
                                }
                            }
                            else    // 全CH
                            {
                                // jj runs over DataNo / 4 addresses and kk over channels 1 to 4,
                                // mirroring the send loop.
                                for (int jj = 0; jj < DataNo / 4; jj++)
                                {
                                    for (int kk = 1; kk < 5; kk++)
                                    {
                                        key = Common.GetDicKey((ushort)(Com + jj), kk);
                                        _task.DataRD[key] = _task.DataTemporary[key];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // ReadStat and both display update requests are raised only when no item
                        // failed.
                        _task.ReadStat = true;
                        _task.RDFStat = ERDFs._QTCFile;
                        _task.SubDispUpdateReq = true;
                        _task.DispUpdateReq_CH2or4_TorD = true;
                    }
                }

                if (_task.RDFStat == ERDFs._ReadFile)
                {
                    if (_task.ComunicationError[_nWriteEqNo] || _task.Download_WriteError == true)
                    {
                        for (int ii = 0; ii < lstItems.Count; ii++)
                        {
                            Com = lstItems[ii].nCom;
                            hundredsDigit = lstItems[ii].hundredsDigit;
                            DataNo = lstItems[ii].DataNo;
                            if (DataNo == 0)
                            {
                                key = Common.GetDicKey(Com, hundredsDigit);
                                _task.DataRD[key] = _task.DataTemporary[key];
                            }
                            else if (hundredsDigit == 0)
                            {
                                for (ushort jj = 0; jj < DataNo; jj++)
                                {
                                    key = Common.GetDicKey((ushort)(Com + jj), hundredsDigit);
                                    _task.DataRD[key] = _task.DataTemporary[key];
                                }
                            }
                            else    // 全CH
                            {
                                for (int jj = 0; jj < DataNo / 4; jj++)
                                {
                                    for (int kk = 1; kk < 5; kk++)
                                    {
                                        key = Common.GetDicKey((ushort)(Com + jj), kk);
                                        _task.DataRD[key] = _task.DataTemporary[key];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        _task.ReadStat = true;
                        _task.RDFStat = ERDFs._QTCFile;
                        _task.SubDispUpdateReq = true;
                        _task.DispUpdateReq_CH2or4_TorD = true;
                    }
                }

                // The subscriber is called after the rollback, so it sees the restored data and
                // the state that this write leaves.
                if (OnComplete != null)
                {
                    // Handlers run on this worker thread, not on the UI thread.
                    OnComplete(this, new EventArgs());
                }
            }
        }
    }
}
