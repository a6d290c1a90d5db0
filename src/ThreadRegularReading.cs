/*
 * Polls connected devices on a background thread in a fixed cycle of four block reads and stores
 * the decoded values in the shared TaskMgr. ProcStart launches ThreadMethod, which calls
 * RegularReadingProc once per pass and then sleeps 200 ms. Each pass advances a block index from 0
 * to 3, and after every fourth block it advances an equipment counter that wraps from ConnectCnt
 * back to 1. RegularReadingProc gets the block's command, item count and timeout from
 * RegularComRWInf and sends one read. On a good reply it writes the values into DataRD and clears
 * DataEmpty, then refreshes monitor state and runs any one-shot re-reads that flags on the task
 * request; on a failed reply it marks the same keys empty. ProcEnd sets the abort flag and waits
 * for the current pass to finish.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

namespace NORDATRO
{
    /// <summary>
    /// Owns one polling thread, so each instance can be started only once, because Thread.Start
    /// throws on a thread that has already been started.
    /// </summary>
    class ThreadRegularReading
    {
        /// <summary>
        /// Created in the constructor, started by ProcStart and joined by ProcEnd.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Stop request, set only by ProcEnd; the loop checks it before each pass, and
        /// RegularReadingProc checks it before closing the port.
        /// </summary>
        private bool _bAbort;
        /// <summary>
        /// Shared state holder that supplies the port, the command table and the addresses, and
        /// receives every value read here.
        /// </summary>
        private TaskMgr _task;

        /// <summary>
        /// Equipment counter, 1-based; it moves on after every fourth block and wraps back to 1
        /// once it passes ConnectCnt.
        /// </summary>
        private int _nEqIndex;
        /// <summary>
        /// Selects which of the four blocks the next pass reads (0 to 3) and is passed to
        /// RegularComRWInf.
        /// </summary>
        private short _nReadIndex;

        /// <summary>
        /// Lets other code see whether ProcEnd has requested a stop.
        /// </summary>
        public bool Abort
        {
            get
            {
                return _bAbort;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="task"></param>
        public ThreadRegularReading(TaskMgr task)
        {
            _task = task;

            _bAbort = false;
            _nEqIndex = 1;
            _nReadIndex = 0;

            // The thread is only created here, and nothing runs until ProcStart is called.
            _thread = new Thread(new ThreadStart(ThreadMethod));
            // A background thread does not keep the process alive at exit, even if ProcEnd is
            // never called.
            _thread.IsBackground = true;
            _thread.Priority = ThreadPriority.AboveNormal;
        }

        /// <summary>
        /// Start Thread(Comm)
        /// </summary>
        public void ProcStart()
        {
            // Only the equipment counter is reset; the block index keeps its value, which is 0 on
            // a fresh instance.
            _nEqIndex = 1;
            _thread.Start();
        }

        /// <summary>
        /// Finish Thread(Comm)
        /// </summary>
        public void ProcEnd()
        {
            // The loop sees this flag only after its current pass, so Join can wait through one
            // full read, its timeout and the 200 ms sleep.
            _bAbort = true;

            // Join throws ThreadStateException if ProcStart was never called.
            _thread.Join();
        }


        /// <summary>
        /// Thread Comunnication Allocation Process
        /// </summary>
        private void ThreadMethod()
        {
            int nEQNum = 0;

            // The count is read once, so devices connected after the thread starts are not
            // included in the wrap.
            nEQNum = _task.OCK.ConnectCnt;
            try
            {
                // With ConnectCnt 2, the (equipment, block) sequence is (1,0), (1,1), (1,2),
                // (1,3), (2,0) through (2,3), and then back to (1,0).
                while (!_bAbort)
                {
                    RegularReadingProc();

                    _nReadIndex++;
                    if (_nReadIndex >= 4)    // 0:CH1～4ﾌﾞﾛｯｸ 1:CH5～8ﾌﾞﾛｯｸ 2:CH9～12ﾌﾞﾛｯｸ 3:ｱﾗｰﾑ状態ﾌﾞﾛｯｸ
                    {
                        // ...定周期ﾃﾞｰﾀのﾘｰﾄﾞは4ﾊﾟｰﾂに別れて読む為に4回ﾘｰﾄﾞﾌﾟﾛｾｽを通る
                        _nReadIndex = 0;
                        _nEqIndex++;
                        // If ConnectCnt is 0, the counter reaches 2 and is reset to 1 every time.
                        if (_nEqIndex > nEQNum) // ...機器1〜機器Nのﾘｰﾄﾞが終わったら機器1に戻る
                        {
                            _nEqIndex = 1;
                        }
                    }

                    // This pause paces the reads, so a full four-block cycle for one device takes
                    // at least 800 ms plus the read times.
                    Thread.Sleep(200);  // 200ms
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // Any exception that reaches this handler ends the while loop, so polling stops
                // for good once the message box is closed.
                string sMessage = ex.Message;
                MessageBox.Show(sMessage, MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// ﾘｰﾄﾞﾌﾟﾛｾｽ
        /// </summary>
        private void RegularReadingProc()
        {
            string sSetAdr;
            ushort nSdCom;
            string sSetRwK;
            string sSetRwData = string.Empty;
            int nRwDataNo;
            string sSetDataNo;
            int nRWCnt;   //hundredsDigit = 2は'ﾘｰﾄﾞｺﾏﾝﾄﾞが２回以上に分けて送る場合'の変数
            string sKeyName;
            System.Exception ex;
            string sMsg;
            try
            {
                // The address comes from the device number currently in OCK.ConnectNo and is
                // uppercased for the request.
                sSetAdr = _task.GetEqAddr(_task.OCK.ConnectNo);
                sSetAdr = sSetAdr.ToUpper();

                //機器情報を取得
                sSetRwData = string.Empty;
                nSdCom = RegularComRWInf(_nReadIndex).nCom;
                sSetRwData = string.Empty;
                // The command number indexes Com_Kmk to get the command text that is sent in the
                // request.
                sSetRwK = _task.Com_Kmk[nSdCom];

                nRwDataNo = RegularComRWInf(_nReadIndex).DataNo;

                // A count of 0 is sent as data number 1; any other count is sent as itself in four
                // uppercase hex digits, so 40 becomes "0028" and 20 becomes "0014".
                if (nRwDataNo == 0)
                {
                    sSetDataNo = string.Format("{0:x4}", nRwDataNo + 1);   // ﾃﾞｰﾀ、又はﾌｧｲﾙNo
                    sSetDataNo = sSetDataNo.ToUpper();
                }
                else
                {
                    sSetDataNo = string.Format("{0:x4}", nRwDataNo);   // ﾃﾞｰﾀ、又はﾌｧｲﾙNo
                    sSetDataNo = sSetDataNo.ToUpper();
                }

                sSetDataNo = sSetDataNo.ToUpper();

                //..02-02-27 タイムアウトを設定
                _task.QTCCom.TimeOut = RegularComRWInf(_nReadIndex).TimeOut + _task.DeviceTimeout;


                // Any exception from the read, a timeout included, shows the communication error
                // and ends this pass without touching DataRD, DataEmpty or DataConnect; the loop
                // still moves on to the next block.
                try
                {

                    // The last argument to ReadDT is 1 while the previous reply was not OK and 2
                    // after a good one, and DataConnect carries that state from pass to pass.
                    if (_task.DataConnect == false)
                    {
                        _task.QTCCom.TimeOut = RegularComRWInf(_nReadIndex).TimeOut + _task.DeviceTimeout;
                        sSetRwData = _task.Sendcomm.ReadDT(sSetAdr, sSetRwK, sSetDataNo, 1);
                    }
                    else
                    {
                        if (_task.DataEmpty[Common.GetDicKey(nSdCom, 1)]==true)  
                        {
                            sSetRwData = _task.Sendcomm.ReadDT(sSetAdr, sSetRwK, sSetDataNo, 2);
                        }
                        else
                        {
                            sSetRwData = _task.Sendcomm.ReadDT(sSetAdr, sSetRwK, sSetDataNo, 2);
                        }
                    }
                }
                catch (System.Exception tioex)
                {
                    //TimeOut処理
                    ex = tioex;
                    sMsg = ex.Message;
                    //(03-11-26)接続が途切れた場合はﾒｯｾｰｼﾞを出して継続する
                    _task.Sendcomm.CommErrorShow();
                    return;
                }

                // ComErrMk checks the reply for this device, and only Ecst._OK lets the values be
                // decoded.
                Ecst sResult = _task.ComErrMk(_task.OCK.ConnectNo, sSetRwData);
                short nData;
                ushort nBlockKmk;

                if (sResult == Ecst._OK)
                {
                    _task.DataConnect = true;
                    if (RegularComRWInf(_nReadIndex).hundredsDigit == 0)  //eHundredsDigit0： 一般的なリードコマンド
                    {
                        nRWCnt = nRwDataNo;
                    }
                    else  //eHundredsDigit1： 1個のデータが100バイト以上あり、100バイト単位で分割して送る場合
                    {                           //eHundredsDigit2： リードコマンドが２回以上に分けて送る場合
                        // With hundredsDigit 1, each item holds four channel words, so 40 data
                        // words give 10 items and block 3's 20 words give 5.
                        nRWCnt = nRwDataNo / 4;
                    }

                    if (nRwDataNo == 0) //データでなく、ファイルの場合(hundredsDigit= 0:一番目データが0だけの場合)
                    {
                        // Only the first word of the reply is decoded, and it is stored under the
                        // command's own key.
                        nData = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));
                        nBlockKmk = nSdCom;
                        sKeyName = Common.GetDicKey(nBlockKmk, RegularComRWInf(_nReadIndex).hundredsDigit);
                        _task.DataRD[sKeyName] = nData;
                        _task.DataEmpty[sKeyName] = false;

                        if (nSdCom == 135)
                        {
                            _task.OutPutTypeFlag[RegularComRWInf(_nReadIndex).hundredsDigit - 1] = _task.DataRD[Common.GetDicKey(135, RegularComRWInf(_nReadIndex).hundredsDigit)];
                        }
                        if (nSdCom == 136)
                        {
                            _task.InPutTypeFlag[RegularComRWInf(_nReadIndex).hundredsDigit - 1] = _task.DataRD[Common.GetDicKey(136, RegularComRWInf(_nReadIndex).hundredsDigit)];
                        }
                    }


                    else
                    {
                        // For block 0, i runs from 0 to 9 over items 100 to 109, and channel j of
                        // item i comes from reply word i*4+j, so item 103 channel 2 is word 14.
                        for (int i = 0; i < nRWCnt; i++)
                        {
                            if (RegularComRWInf(_nReadIndex).hundredsDigit == 0)
                            {
                                nData = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, i + 1));
                                nBlockKmk = (ushort)(nSdCom + i);
                                sKeyName = Common.GetDicKey(nBlockKmk, RegularComRWInf(_nReadIndex).hundredsDigit);
                                _task.DataRD[sKeyName] = nData;
                                // Clearing DataEmpty marks the key as holding a fresh value; the
                                // failure branch below sets it back to true.
                                _task.DataEmpty[sKeyName] = false;
                            }
                            else
                            {
                                nBlockKmk = (ushort)(nSdCom + i);
                                for (int j = 1; j <= Common.MaxCHCount; j++)
                                {
                                    nData = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, i * 4 + j));
                                    sKeyName = Common.GetDicKey(nBlockKmk, j);
                                    _task.DataRD[sKeyName] = nData;
                                    _task.DataEmpty[sKeyName] = false;

                                    // For commands 135 and 136, each channel value is also copied
                                    // into OutPutTypeFlag or InPutTypeFlag at index j - 1, read
                                    // back from DataRD just after it is stored.
                                    if (nSdCom == 135)
                                    {
                                        _task.OutPutTypeFlag[j - 1] = _task.DataRD[Common.GetDicKey(135, j)];
                                    }
                                    if (nSdCom == 136)
                                    {
                                        _task.InPutTypeFlag[j - 1] = _task.DataRD[Common.GetDicKey(136, j)];
                                    }
                                }
                            }
                        }
                    }

                    //共有メモリ更新(BitMapFlag)
                    if (nSdCom == 141)
                    {
                        // Commands 141, 138 and 140 take the value stored under channel 0 and copy
                        // it into the matching flag word on the task.
                        _task.EventOptionFlag.IntData = _task.DataRD[Common.GetDicKey(141, 0)];
                    }

                    if (nSdCom == 138)
                    {
                        _task.CommunnicationFlag.IntData = _task.DataRD[Common.GetDicKey(138, 0)];
                    }

                    //..HeaterChange
                    if (nSdCom == 140)
                    {
                        _task.HeaterTypeFlag = _task.DataRD[Common.GetDicKey(140, 0)];
                    }

                    // MonitorUpdate runs after every good reply but acts only for command 100.
                    MonitorUpdate(_task.OCK.ConnectNo, nSdCom);

                    // Each re-read flag is cleared before sending, so the request runs once even
                    // if that read fails; it runs only after a good block reply and uses the
                    // current block's timeout.
                    if (_task.ReReadQTC1_2or4CH_Flg)       //#Refer: ReadParam()
                    {
                        _task.ReReadQTC1_2or4CH_Flg = false;

                        // Command 2 is read as data number 1, and its single word is stored under
                        // key (2, 0) and copied into Option_InforFlag.
                        nSdCom = 2;
                        sSetRwData = string.Empty;
                        sSetRwK = _task.Com_Kmk[nSdCom];

                        nRwDataNo = 0;

                        sSetDataNo = string.Format("{0:x4}", nRwDataNo + 1);   // ﾃﾞｰﾀ、又はﾌｧｲﾙNo
                        sSetDataNo = sSetDataNo.ToUpper();

                        _task.QTCCom.TimeOut = RegularComRWInf(_nReadIndex).TimeOut + _task.DeviceTimeout;
                        try
                        {
                            sSetRwData = _task.Sendcomm.ReadDT(sSetAdr, sSetRwK, sSetDataNo, 2);
                        }
                        catch (System.Exception tioex)
                        {
                            //TimeOut処理
                            ex = tioex;
                            sMsg = ex.Message;
                            //(03-11-26)接続が途切れた場合はﾒｯｾｰｼﾞを出して継続する
                            _task.Sendcomm.CommErrorShow();
                            // Returning here also skips the port-close step at the end of the
                            // pass.
                            return;
                        }
                        sResult = _task.ComErrMk(_task.OCK.ConnectNo, sSetRwData);
                        if (sResult == Ecst._OK)
                        {
                            _task.DataRD[Common.GetDicKey(2, 0)] = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));
                            
                            _task.Option_InforFlag.IntData = _task.DataRD[Common.GetDicKey(2, 0)];
                            // Bit 2 of option word (2, 0) decides QTC1CH4Flg. The flag is written
                            // only when it changes.
                            if (_task.Option_InforFlag.BitONCheck(BIT.B2))
                            {
                                if (_task.QTC1CH4Flg == false)
                                {
                                    _task.QTC1CH4Flg = true;
                                }
                            }
                            else
                            {
                                if (_task.QTC1CH4Flg == true)
                                {
                                    _task.QTC1CH4Flg = false;
                                }
                            }
                        }
                    }

                    // Same pattern for command 0, except that the word is only stored under key
                    // (0, 0).
                    if (_task.ReReadQTC1_SpecOrStandard_Flg)     //仕様の「標準/詳細」読み直し
                    {
                        _task.ReReadQTC1_SpecOrStandard_Flg = false;

                        nSdCom = 0;
                        sSetRwData = string.Empty;
                        sSetRwK = _task.Com_Kmk[nSdCom];

                        nRwDataNo = 0;

                        sSetDataNo = string.Format("{0:x4}", nRwDataNo + 1);   // ﾃﾞｰﾀ、又はﾌｧｲﾙNo
                        sSetDataNo = sSetDataNo.ToUpper();

                        _task.QTCCom.TimeOut = RegularComRWInf(_nReadIndex).TimeOut + _task.DeviceTimeout;
                        try
                        {
                            sSetRwData = _task.Sendcomm.ReadDT(sSetAdr, sSetRwK, sSetDataNo, 2);
                        }
                        catch (System.Exception tioex)
                        {
                            //TimeOut処理
                            ex = tioex;
                            sMsg = ex.Message;
                            //(03-11-26)接続が途切れた場合はﾒｯｾｰｼﾞを出して継続する
                            _task.Sendcomm.CommErrorShow();
                            return;
                        }
                        sResult = _task.ComErrMk(_task.OCK.ConnectNo, sSetRwData);
                        if (sResult == Ecst._OK)
                        {
                            _task.DataRD[Common.GetDicKey(0, 0)] = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));                            
                        }
                    }
                }
                else
                {
                    // A failed reply clears DataConnect and marks as empty exactly the keys a good
                    // reply would have filled, leaving their last values in DataRD.
                    _task.DataConnect = false;
                    if (RegularComRWInf(_nReadIndex).hundredsDigit == 0)  //eHundredsDigit0： 一般的なリードコマンド
                    {
                        nRWCnt = nRwDataNo;
                    }
                    else  //eHundredsDigit1： 1個のデータが100バイト以上あり、100バイト単位で分割して送る場合
                    {                           //eHundredsDigit2： リードコマンドが２回以上に分けて送る場合
                        nRWCnt = nRwDataNo / 4;
                    }

                    if (nRwDataNo == 0) //データでなく、ファイルの場合
                    {
                        nBlockKmk = nSdCom;
                        sKeyName = Common.GetDicKey(nBlockKmk, RegularComRWInf(_nReadIndex).hundredsDigit);
                        _task.DataEmpty[sKeyName] = true;
                    }
                    else
                    {
                        for (int i = 0; i < nRWCnt; i++)
                        {
                            if (RegularComRWInf(_nReadIndex).hundredsDigit == 0)
                            {
                                nBlockKmk = (ushort)(nSdCom + i);
                                sKeyName = Common.GetDicKey(nBlockKmk, RegularComRWInf(_nReadIndex).hundredsDigit);
                                _task.DataEmpty[sKeyName] = true;
                            }
                            else
                            {
                                nBlockKmk = (ushort)(nSdCom + i);
                                for (int j = 1; j <= Common.MaxCHCount; j++)
                                {
                                    sKeyName = Common.GetDicKey(nBlockKmk, j);
                                    _task.DataEmpty[sKeyName] = true;
                                }
                            }
                        }
                    }
                }

                //▼ポートを使用していたら閉じる
                if (_bAbort && _task.ComPortOpen)
                {
                    // The port is closed at the end of a pass only when ProcEnd has requested a
                    // stop and the task reports the port open; ComPortOpen is then cleared to
                    // match.
                    if (_task.QTCCom != null)
                    {                        
                        _task.QTCCom.PortClose();                        
                        _task.ComPortOpen = false;
                    }
                }
            }
            catch (System.Exception tioex)
            {
                //TimeOut処理
                ex = tioex;
                // Any other failure during the pass is reported the same way as a timeout and does
                // not stop the polling loop.
                sMsg = ex.Message;
                //(03-11-26)接続が途切れた場合はﾒｯｾｰｼﾞを出して継続する
                _task.Sendcomm.CommErrorShow();
            }
        }

        /// <summary>
        /// ..02-07-18 短周期ﾌﾞﾛｯｸ毎の通信ﾃﾞｰﾀを決める
        /// </summary>
        /// <param name="nReadIndex"></param>
        /// <returns></returns>
        public ComRWInf RegularComRWInf(short nReadIndex)
        {
            // Returns a description for each of the four blocks: commands 100, 110, 120 and 130,
            // each with hundredsDigit 1 and timeout 300; the first three carry 40 data words and
            // the last carries 20.
            ComRWInf DataBlock = new ComRWInf();

            // Indexes above 3 fall back to block 0, and negative indexes reach the default case,
            // which holds the same values.
            if (nReadIndex > 3)
            {
                nReadIndex = 0;
            }

            switch (nReadIndex)
            {
                case 0:
                    DataBlock.nCom = 100;
                    DataBlock.hundredsDigit = 1;
                    DataBlock.DataNo = 40;
                    DataBlock.TimeOut = 300;
                    break;
                case 1:
                    DataBlock.nCom = 110;
                    DataBlock.hundredsDigit = 1;
                    DataBlock.DataNo = 40;
                    DataBlock.TimeOut = 300;
                    break;
                case 2:
                    DataBlock.nCom = 120;
                    DataBlock.hundredsDigit = 1;
                    DataBlock.DataNo = 40;
                    DataBlock.TimeOut = 300;
                    break;
                case 3:
                    DataBlock.nCom = 130;
                    DataBlock.hundredsDigit = 1;
                    DataBlock.DataNo = 20;
                    DataBlock.TimeOut = 300;
                    break;

                default:
                    DataBlock.nCom = 100;  
                    DataBlock.hundredsDigit = 1;
                    DataBlock.DataNo = 40;
                    DataBlock.TimeOut = 300;
                    break;
            }

            return DataBlock;
        }

        /// <summary>
        /// ﾘｱﾙﾀｲﾑﾌﾞﾛｯｸのﾓﾆﾀ状態を更新
        /// </summary>
        /// <param name="nEqNo"></param>
        /// <param name="sznCom"></param>
        private void MonitorUpdate(int nEqNo, ushort sznCom)
        {
            string sKeyName;
            int i;

            // Only command 100 (block 0) updates the monitor state.
            switch (sznCom)
            {
                // monitor status ------------------------------------------------------------------
                case 100:
  
                    for (i = 0; i < Common.MaxCHCount; i++)
                    {
                        // Items 103 and 104 of block 0 hold the two per-channel state words that
                        // are copied into Mon1_StateFlag and Mon2_StateFlag.
                        sKeyName = Common.GetDicKey(103, i + 1);
                        _task.Mon1_StateFlag[i].IntData = _task.DataRD[sKeyName];
                        
                        // StatusReadedFlg is set on every good status read while
                        // USBModeConfirmedFlg is still false, and it is never cleared here.
                        if (_task.USBModeConfirmedFlg == false)
                        {
                            _task.StatusReadedFlg = true;
                        }
                    }
                    for (i = 0; i < Common.MaxCHCount; i++)
                    {
                        sKeyName = Common.GetDicKey(104, i + 1);
                        _task.Mon2_StateFlag[i].IntData = _task.DataRD[sKeyName];
                    }
                    // These checks run only after both state arrays have been refreshed for every
                    // channel.
                    for (i = 0; i < Common.MaxCHCount; i++)
                    {
                        _task.ATEndCheck(i);
                    }
                    //「イベント入力モードで制御許可/禁止切り替わり状態」のチェック ...切り替わった瞬間にモニタ画面に戻る
                    for (i = 0; i < Common.MaxCHCount; i++)
                    {
                        _task.ControlAllowed_ProhibitedStatusChagedInEventInputMode_Check(i);    
                    }
                    break;
            }

        }
        /// <summary>
        /// ﾃﾞｰﾀ小数点桁数によって表示文字を作る
        /// </summary>
        /// <param name="sValue"></param>
        /// <param name="sDigit"></param>
        /// <returns></returns>
        private string MakeText(Int16 sValue, Int16 sDigit)
        {
            string sTxt = string.Empty;
            // The raw value is divided by 10 to the power sDigit, so 1234 with sDigit 2 gives
            // 12.34 and the text "12.34".
            double fltVal = sValue / Math.Pow(10, sDigit);

            // Only 0 to 4 decimals are handled, and any other sDigit returns an empty string; the
            // decimal separator follows the current culture.
            switch (sDigit)
            {
                case 0:
                    sTxt = string.Format("{0:F0}", fltVal);
                    break;
                case 1:
                    sTxt = string.Format("{0:F1}", fltVal);
                    break;
                case 2:
                    sTxt = string.Format("{0:F2}", fltVal);
                    break;
                case 3:
                    sTxt = string.Format("{0:F3}", fltVal);
                    break;
                case 4:
                    sTxt = string.Format("{0:F4}", fltVal);
                    break;
            }
            return sTxt;
        }


    }
}
