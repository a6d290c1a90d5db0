/*
 * Talks to the device over a COM port for a TaskMgr. It builds address, command and count strings,
 * sends them through SendDT under a lock, and stores decoded replies in the TaskMgr's DataRD
 * dictionary, keyed by item number and channel. Port flags, online state, error flags and value
 * tables all live in the TaskMgr; this class holds only that reference and a lock. OneItemRead and
 * OneItemWrite add per-channel command offsets and store results, and the check methods probe the
 * device and return small status codes. When a send throws, CommErrorShow uses the Visual Basic
 * Err number to decide whether to mark the port closed and show a dialog.
 */
namespace NORDATRO
{
    using System;
    using System.Reflection;
    using System.Media;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using NORDATRO.Properties;

    /// <summary>
    /// Every method works through the TaskMgr passed to the constructor, using its two port
    /// objects: QTCCom for normal reads and writes, DataUpdateCom for firmware-update exchanges.
    /// </summary>
    public class ComCheck
    {
        // 親クラス
        private TaskMgr _task = null;
        // 排他制御用
        private Object _lock = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="task">親クラス</param>
        public ComCheck(TaskMgr task)
        {
            // Keeps the parent reference; the port flags, online state, error flags and value
            // dictionaries this class touches are all read from or written to it.
            _task = task;
            // One lock per instance: SendDT and DataUpdateSendDT both lock on it, so a normal
            // exchange and an update exchange on the same ComCheck never overlap, while separate
            // instances do not block each other.
            _lock = new object();
        }

        /// <summary>
        /// 通信／COMポートエラーチェック
        /// </summary>
        /// <returns>　True：エラー ／ False：正常</returns>
        /// <remarks>オンライン中にエラーが発生した時、エラーダイアログを表示して切断する</remarks>
        public bool CommErrorShow()
        {
            // Stays false unless a COM port error number is seen or the reopen probe fails; any
            // other nonzero Err number matches neither branch and returns false without touching
            // the port.
            bool ret = false;
            string strMsg;
            string strCaption;

            // COMポートエラー
            if (Information.Err().Number == 8018 ||
                Information.Err().Number == 8021 ||
                Information.Err().Number == 5)
            {
                // The decision comes from the Visual Basic Err object's last error number, not
                // from an exception passed in; 8018, 8021 and 5 are treated as port errors, and
                // each of them beeps even when the port is already flagged closed and no dialog
                // follows.
                SystemSounds.Beep.Play();

                #region COMポートが閉じていなければ、閉じる。
                {
                    // QTCComPortOpenの現在状態をみて、判断する。
                    if (_task.ComPortOpen)
                    {
                        // COMポートオープンしていない状態にする
                        _task.ComPortOpen = false;

                        // オンライン中は再読み出しフラグを立てる
                        if (_task.OnlineStat == OnlineStatus._Online)
                            _task.ReReadQTC1_2or4CH_Flg = true;

                        // Both re-read flags, ReReadQTC1_2or4CH_Flg and
                        // ReReadQTC1_SpecOrStandard_Flg, are raised only when OnlineStat is
                        // _Online; offline they keep their current values.
                        if (_task.OnlineStat == OnlineStatus._Online)
                            _task.ReReadQTC1_SpecOrStandard_Flg = true;

                        // エラーメッセージ表示
                        strMsg = string.Format("{0}\n{1}", Resources.msg005, Resources.msg007);
                        // The dialog appears only on the change from open to closed: ComPortOpen
                        // is cleared first, so a repeated port error arrives here with the flag
                        // false and returns true silently.
                        strCaption = Resources.msg000;
                        MessageBox.Show(strMsg,
                                        strCaption,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    }
                    // A port error number returns true whether or not the port was flagged open.
                    ret = true;
                }
                #endregion
            }
            // COMポートエラー以外
            else
            {
                // エラー無し
                if (Information.Err().Number == 0)
                {
                    // COMポートをオープンしてるかの判断
                    if (_task.ComPortOpen)
                    {
                        #region COMポートをオープンできるか、確認する。
                        {
                            // With no pending VB error and the port flagged open, the port is
                            // probed by closing and reopening it, so the flag ends up matching the
                            // real result of PortOpen.
                            try
                            {
                                #region 過去にオープンしていた場合、一旦クローズする。
                                {
                                    // Closing first keeps PortOpen from running on a port that is
                                    // still open; clearing the flag here means a failure below
                                    // leaves it false.
                                    if (_task.QTCCom != null)
                                    {
                                        _task.QTCCom.PortClose();
                                        _task.ComPortOpen = false;
                                    }
                                }
                                #endregion

                                #region COMポート再オープン処理
                                bool bRet;
                                // COMポート再オープン
                                bRet = _task.QTCCom.PortOpen();
                                // 再オープン結果が失敗だった場合
                                if (bRet == false)
                                {
                                    _task.ComPortOpen = false;
                                    // A plain reopen failure shows the dialog only when online;
                                    // offline it just returns true. The exception path below shows
                                    // it in both states.
                                    if (_task.OnlineStat == OnlineStatus._Online)
                                    {
                                        _task.ReReadQTC1_2or4CH_Flg = true;
                                        _task.ReReadQTC1_SpecOrStandard_Flg = true;
                                        // エラーメッセージ表示
                                        strMsg = string.Format("{0}\n{1}", Resources.msg005, Resources.msg007);
                                        strCaption = Resources.msg000;
                                        MessageBox.Show(strMsg,
                                                        strCaption,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Hand);
                                    }
                                    ret = true;
                                }
                                    // 再オープン結果が成功だった場合
                                else _task.ComPortOpen = true;
                                #endregion
                            }
                            catch
                            {
                                // An exception while closing or reopening marks the port closed,
                                // raises the re-read flags when online, and shows the dialog
                                // whatever the online state.
                                _task.ComPortOpen = false;
                                if (_task.OnlineStat == OnlineStatus._Online)
                                {
                                    _task.ReReadQTC1_2or4CH_Flg = true;

                                    _task.ReReadQTC1_SpecOrStandard_Flg = true;
                                }
                                // エラーメッセージ表示
                                strMsg = string.Format("{0}\n{1}", Resources.msg005, Resources.msg007);
                                strCaption = Resources.msg000;
                                MessageBox.Show(strMsg,
                                                strCaption,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Hand);
                                ret = true;
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region 過去にオープンしていた場合、一旦クローズする。
                        {
                            // Port flagged closed: an existing port object is closed to match the
                            // flag, and the method returns false.
                            if (_task.QTCCom != null)
                            {
                                _task.QTCCom.PortClose();
                            }
                        }
                        #endregion
                    }
                }
            }

            // True means the caller saw a port problem; false covers both a good reopen and error
            // numbers this method does not handle.
            return ret;
        }

        /// <summary>
        /// 読み出し(オーダー間0.3msec)
        /// </summary>
        /// <param name="szAddr">アドレス</param>
        /// <param name="szItem">バイト数</param>
        /// <returns>読み出し結果</returns>
        public string ReadDT(string szAddr, string szItem, short sRetry = 2)
        {
            // Plain read: the protocol's ReadCode with its default Datanum and no byte count, 2
            // retries by default. A call with an integer literal third argument, such as
            // ReadDT(addr, com, 3), resolves here, because the literal is taken as the retry
            // count, not as a string.
            return SendDT(szAddr, _task.OCK.Protocol.SubCode, _task.OCK.Protocol.ReadCode, szItem, string.Empty, sRetry, _task.OCK.Protocol.Datanum);
        }

        public string ReadDT(string szAddr, string szItem, string szDataNo, short sRetry = 2)
        {
            // Block read: BlkReadCode with the caller's four-digit hex data count, for example
            // "0004" to fetch four values in one reply.
            return SendDT(szAddr, _task.OCK.Protocol.SubCode, _task.OCK.Protocol.BlkReadCode, szItem, string.Empty, sRetry, szDataNo);
        }

        /// <summary>
        /// 書込み(オーダー間0.3msec)
        /// </summary>
        /// <param name="szAddr">アドレス</param>
        /// <param name="szItem">バイト数</param>
        /// <param name="szData">書込みデータ</param>
        /// <returns>書込み結果</returns>
        public string WriteDT(string szAddr, string szItem, string szData, short sRetry = 2)
        {
            // Single write: WriteCode with the protocol's default Datanum and no byte count;
            // szData is sent as given.
            return SendDT(szAddr, _task.OCK.Protocol.SubCode, _task.OCK.Protocol.WriteCode, szItem, szData, sRetry, _task.OCK.Protocol.Datanum);
        }

        public string WriteDT(string szAddr, string szItem, string szData, string szDataNo, string szByteNo, short sRetry = 3)
        {
            // Block write: BlkWriteCode plus the caller's data count and byte count strings;
            // retries default to 3 here, one more than the other wrappers.
            return SendDT(szAddr, _task.OCK.Protocol.SubCode, _task.OCK.Protocol.BlkWriteCode, szItem, szData, sRetry, szDataNo, szByteNo);
        }

        /// <summary>
        /// 入出力(オーダー間0.3msec)
        /// </summary>
        /// <param name="szAddr">アドレス</param>
        /// <param name="szSub">サブコマンド</param>
        /// <param name="szCmd">コマンド</param>
        /// <param name="szItem">バイト数</param>
        /// <param name="szData">書込みデータ</param>
        /// <returns>入出力結果</returns>

        private string SendDT(string szAddr, string szSub, string szCmd, string szItem, string szData = "", short sRtry = 1, string szDtnum = "", string szBnum = "")
        {
            // An empty string is the failure result. It is returned offline, when the port cannot
            // be reopened, and when the exchange throws; callers in this file pass it to ComErrMk,
            // which classifies it.
            string strBuf = string.Empty;
            bool ret;
            string strMsg;

            // The lock serializes the open check, the buffer clearing and the RWcomm call on
            // QTCCom, so two threads cannot interleave these steps.
            lock (_lock)
            {
                #region オフライン除外
                // When TaskMgr.Live is false, nothing is sent and the port is not touched.
                if (_task.Live == false) return strBuf;
                #endregion

                #region COMポートオープン確認
                // A cleared ComPortOpen makes the next send close and reopen the port first. The
                // flag is cleared by CommErrorShow and on purpose by the check methods. If
                // reopening fails, the flag stays false and the call returns empty without
                // sending.
                if (_task.ComPortOpen == false)
                {
                    _task.QTCCom.PortClose();
                    ret = _task.QTCCom.PortOpen();
                    if (ret == true)
                    {
                        _task.ComPortOpen = true;
                    }
                    else
                    {
                        _task.ComPortOpen = false;
                        return string.Empty;
                    }
                }
                #endregion

                // Both buffers are cleared before each exchange so that leftover bytes from an
                // earlier reply are not read as this one; EventsCheck is set false before the
                // exchange and is not set back in this method.
                _task.QTCCom.RecvBufClear();
                _task.QTCCom.SendBufClear();
                _task.QTCCom.EventsCheck = false;
                try
                {
                    // All addressing and framing goes to RWcomm; the retry count comes from the
                    // wrapper that called SendDT.
                    strBuf = _task.QTCCom.RWcomm(szAddr, szSub, szCmd, szItem, szData, sRtry, szDtnum, szBnum);
                }
                catch (Exception e)
                {
                    strMsg = e.Message;
                    // Any exception is sent to CommErrorShow, which looks at the Visual Basic Err
                    // number, and the caller gets an empty string.
                    CommErrorShow();
                    return string.Empty;
                }
            }
            return strBuf;
        }

        /// <summary>
        /// ユーザーマクロ処理1項目読み出し
        /// </summary>
        /// <param name="nEqNo">設備番号</param>
        /// <param name="sznCom">COM番号</param>
        /// <param name="szhundredsDigit">チャンネル番号</param>
        /// <param name="szDataNo">データ数</param>
        /// <param name="CH24Flg">チャンネル毎のコマンドを使用するか</param>
        /// <returns>　送受信条件</returns>
        public Ecst OneItemRead(int nEqNo, ushort sznCom, int szhundredsDigit, int szDataNo, bool CH24Flg)
        {
            // 変数
            string strBuf = string.Empty;

            // アドレス作成
            string szAdd = _task.GetEqAddr(nEqNo);
            // Reads item sznCom, or a run of consecutive items, from equipment nEqNo in one block
            // read, classifies the reply with ComErrMk and, on success, stores each value in
            // DataRD under a key built from item and channel; the address is upper-cased to match
            // the upper-case hex used in commands.
            szAdd = szAdd.ToUpper();    // アルファベット(A-F)は大文字

            string szCom;

            string strMsg;

            int szDataNoTimes;
            int readCount;

            // With CH24Flg the command code is shifted by channel: the base hex code from Com_Kmk
            // is offset by szhundredsDigit - 1 and rebuilt as four upper-case hex digits. A base
            // of "0100" with channel 3 gives 0x100 + 2 = "0102". Without the flag the base code is
            // sent unchanged.
            if (CH24Flg)
            {
                short sValue;
                sValue = (short)API.ConvHexToInt(_task.Com_Kmk[sznCom]);
                sValue = (short)(sValue + szhundredsDigit - 1);
                szCom = API.Right("0000" + API.ConvShortToHex(sValue), 4);
                szCom = szCom.ToUpper();
            }
            else
                szCom = _task.Com_Kmk[sznCom];


            // 読み出しデータ数変換
            if (szDataNo == 0) // 読み出しデータ数が0の場合
            {
                // 読み出しデータ数を+1して交信文字に変換
                szDataNoTimes = szDataNo + 1;
            }
            else // 読み出しデータ数が0でない場合
            {
                // 読み出しデータ数を交信文字に変換
                szDataNoTimes = szDataNo;
            }

            // A zero count is sent as one, so a single-value read still asks for one value; the
            // count becomes four upper-case hex digits, so 10 gives "000A".
            string szDtnum = string.Format("{0:x4}", szDataNoTimes);
            szDtnum = szDtnum.ToUpper();    // アルファベット(A-F)は大文字


            #region QTC-1送受信開始
            try
            {
                // Block-read overload with 3 retries; the reply, empty on failure, goes to
                // ComErrMk next.
                strBuf = _task.Sendcomm.ReadDT(szAdd, szCom, szDtnum, 3);
            }
            catch (Exception e)
            {
                strMsg = e.Message;
                CommErrorShow();
            }
            #endregion


            #region 送受信条件判定
            // Only _OK leads to storing data; a numeric result of 1 or more sets the error flags
            // further down.
            Ecst retErr = _task.ComErrMk(nEqNo, strBuf);
            #endregion


            #region QTC-1データ格納
            // 正常受信した場合
            if (retErr == Ecst._OK)
            {
                // 格納するデータ数
                if (szhundredsDigit == 0)
                    readCount = szDataNo;
                else if (CH24Flg)
                    readCount = szDataNo;
                else
                    readCount = szDataNo / 4;

                // A zero count is a single-value read. The value goes under key (sznCom,
                // szhundredsDigit), and items 135 and 136 are also copied into OutPutTypeFlag or
                // InPutTypeFlag at index szhundredsDigit - 1, so for those items the channel must
                // be at least 1 here.
                if (szDataNo == 0)
                {
                    short sValue = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));
                    string key = Common.GetDicKey(sznCom, szhundredsDigit);
                    _task.DataRD[key] = sValue;

                    // ON/OFF制御系設定値(tprogf)
                    if (sznCom == 135)
                        _task.OutPutTypeFlag[szhundredsDigit - 1] = _task.DataRD[Common.GetDicKey(135, szhundredsDigit)];

                    // ON/OFF制御系設定値(codef)
                    if (sznCom == 136)
                        _task.InPutTypeFlag[szhundredsDigit - 1] = _task.DataRD[Common.GetDicKey(136, szhundredsDigit)];

                    // ヒーター接続設定
                    if (sznCom == 140)
                        _task.HeaterTypeFlag = _task.DataRD[Common.GetDicKey(140, szhundredsDigit)];
                }
                else
                {
                    // readCount is szDataNo for reads with no channel and for CH24Flg reads, and
                    // szDataNo / 4 for channel-block reads, where each item takes four reply
                    // slots; with szDataNo 8, channel 1 and no CH24Flg, two items are stored.
                    for (ushort i = 0; i < readCount; i++)
                    {
                        if (szhundredsDigit == 0)
                        {
                            // With no channel, reply slot i + 1 maps to item sznCom + i under
                            // channel 0, so consecutive items come back in one reply.
                            short sValue = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, i + 1));
                            ushort nKmk = (ushort)(sznCom + i);
                            string key = Common.GetDicKey(nKmk, szhundredsDigit);
                            _task.DataRD[key] = sValue;
                        }
                        else
                        {
                            // Each outer step moves to the next item number; the inner loop walks
                            // channels 1 to Common.MaxCHCount.
                            ushort nKmk = (ushort)(sznCom + i);
                            for (int j = 1; j <= Common.MaxCHCount; j++)
                            {
                                // Item i's channel j sits at reply slot i * 4 + j; for i = 1 and j
                                // = 2 that is slot 6, stored under key (sznCom + 1, 2). For items
                                // 135 and 136, each channel's stored value is also copied into the
                                // matching type-flag array at j - 1.
                                short sValue = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, i * 4 + j));
                                string key = Common.GetDicKey(nKmk, j);
                                _task.DataRD[key] = sValue;


                                // ON/OFF制御系設定値(tprogf)
                                if (sznCom == 135)
                                    _task.OutPutTypeFlag[j - 1] = _task.DataRD[Common.GetDicKey(135, j)];

                                // ON/OFF制御系設定値(codef)
                                if (sznCom == 136)
                                    _task.InPutTypeFlag[j - 1] = _task.DataRD[Common.GetDicKey(136, j)];
                            }
                        }


                    }
                }

                // イベントオプション情報
                if (sznCom == 141)
                {
                    // Items 141 and 138 are read from the channel-0 key and also loaded into the
                    // bit-flag objects EventOptionFlag and CommunnicationFlag, which are set
                    // through IntData.
                    _task.EventOptionFlag.IntData = Convert.ToInt16(_task.DataRD[Common.GetDicKey(141, 0)]);
                }

                // 通信仕様情報
                if (sznCom == 138)
                {
                    _task.CommunnicationFlag.IntData = Convert.ToInt16(_task.DataRD[Common.GetDicKey(138, 0)]);
                }

                // ヒーター接続設定
                if (sznCom == 140)
                {
                    // Heater setting 140 is copied from the channel-0 key after any good read of
                    // item 140. When the read used channel 0, the single-value branch above
                    // already made the same copy.
                    _task.HeaterTypeFlag = _task.DataRD[Common.GetDicKey(140, 0)];
                }
            }
            #endregion

            #region QTC-1データ返送エラー
            else if ((int)retErr >= 1)
            {
                // An error result sets three flags: the equipment's communication error, its
                // option-read error and the global ReadError. OptionChk uses ReadOptionError to
                // tell that one of its reads failed.
                _task.ComunicationError[nEqNo] = true;
                _task.ReadOptionError[nEqNo] = true;
                _task.ReadError = true;
            }
            #endregion

            // The ComErrMk result is returned unchanged, whether or not data was stored.
            return retErr;
        }

        /// <summary>
        /// ユーザーマクロ処理1項目書込み
        /// </summary>
        /// <param name="nEqNo">設備番号</param>
        /// <param name="sznCom">COM番号</param>
        /// <param name="szhundredsDigit">チャンネル番号</param>
        /// <param name="szCHNo">書込みチャンネル番号</param>
        /// <param name="szDataNo">データ数</param>
        /// <param name="szData">書込みデータ</param>
        /// <param name="bReadChk">書込み後に再読み出しを行うか</param>
        /// <returns>送受信条件</returns>
        public Ecst OneItemWrite(int nEqNo, ushort sznCom, ushort szhundredsDigit, ushort szCHNo, int szDataNo, string szData, bool bReadChk = true)
        {
            // 書込コマンド送信時、タイムアウトを延ばす
            // sznCom=42 タイムゾーン情報
            if (sznCom == 42) _task.QTCCom.TimeOut = 2000 + _task.DeviceTimeout;

            // 変数
            short sValue = 0;
            // Writes one item or a block to equipment nEqNo. By default it then reads the same
            // range back into DataRD, reads item 103 again after writes to items 4 to 7, starts a
            // list re-read for list types other than _OneKmk, and sets write-error flags by
            // result. The longer timeout set for item 42 on entry is put back in the finally
            // block.
            string strMsg;

            // アドレス作成
            string szAdd = _task.GetEqAddr(nEqNo);
            szAdd = szAdd.ToUpper();    // アルファベット(A-F)は大文字

            string strBuf = string.Empty;

            // COM番号変換
            string szCom = _task.Com_Kmk[sznCom];

            // Command offset rule: szCHNo 0 or 1 keeps the base code, and channel n adds n - 1;
            // base "0200" with szCHNo 3 gives "0202". szhundredsDigit does not change the command,
            // only the storage keys after the read-back.
            if (szCHNo == 0 || szCHNo == 1)
            {
                szCom = _task.Com_Kmk[sznCom];
            }
            else
            {
                sValue = (short)API.ConvHexToInt(_task.Com_Kmk[sznCom]);
                sValue = (short)(sValue + szCHNo - 1);
                szCom = API.Right("0000" + API.ConvShortToHex(sValue), 4);
                szCom = szCom.ToUpper();
            }

            // 書込データ数・バイト数変換
            string strDataNo;
            string strByteNum;
            // Data count is four hex digits and byte count two, at two bytes per value: a zero
            // count is sent as one value of two bytes ("0001", "02"), and 10 values give "000A"
            // and "14". The zero case skips upper-casing because those strings contain no letters.
            if (szDataNo == 0)
            {
                strDataNo = string.Format("{0:x4}", (szDataNo + 1));
                strByteNum = string.Format("{0:x2}", 2 * (szDataNo + 1));
            }

            else
            {
                strDataNo = string.Format("{0:x4}", szDataNo);
                strDataNo = strDataNo.ToUpper();    // アルファベット(A-F)は大文字
                strByteNum = string.Format("{0:x2}", 2 * szDataNo);
                strByteNum = strByteNum.ToUpper();    // アルファベット(A-F)は大文字
            }

            #region QTC-1送受信開始
            try
            {
                // The data is upper-cased before sending to match the upper-case hex of address
                // and command.
                szData = szData.ToUpper();
                strBuf = _task.Sendcomm.WriteDT(szAdd, szCom, szData, strDataNo, strByteNum, 3);
            }
            catch (Exception e)
            {
                strMsg = e.Message;
                CommErrorShow();
            }
            finally
            {
                // Runs after every write, so the item-42 timeout extension never lasts past the
                // write, and the read-back below uses the normal OCK.Com.TimeOut.
                _task.QTCCom.TimeOut = _task.OCK.Com.TimeOut;
            }
            #endregion

            #region 送受信条件判定
            Ecst retErr = _task.ComErrMk(nEqNo, strBuf);
            #endregion

            #region 書込み後の再読み出し
            // 正常受信した場合
            if (retErr == Ecst._OK)
            {
                // 書込み後QTCの値を再読み出しを行うかチェックする。
                if (bReadChk)
                {
                    try
                    {
                        // The read-back reuses the write's command and data count through the
                        // block-read overload with its default 2 retries, so DataRD ends up
                        // holding what the device reports after the write, not what was sent.
                        strBuf = _task.Sendcomm.ReadDT(szAdd, szCom, strDataNo);
                    }
                    catch (Exception e)
                    {
                        strMsg = e.Message;
                        CommErrorShow();
                        // Clearing strBuf makes ComErrMk treat a failed read-back as an error
                        // instead of re-checking the write's reply still held in it.
                        strBuf = string.Empty;
                    }

                    #region 送受信条件判定
                    Ecst readErr = _task.ComErrMk(nEqNo, strBuf);
                    #endregion

                    #region 書込みデータラッチ
                    // 正常受信した場合
                    if (readErr == Ecst._OK)
                    {
                        // Single value: with szCHNo 1 it is stored under channel szhundredsDigit,
                        // otherwise under szCHNo itself, so a write to channel 0 stores under
                        // channel 0.
                        if (szDataNo == 0)
                        {
                            if (szCHNo == 1)
                            {
                                sValue = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));
                                string key = Common.GetDicKey(sznCom, szhundredsDigit);
                                _task.DataRD[key] = sValue;
                            }
                            else
                            {
                                sValue = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));
                                string key = Common.GetDicKey(sznCom, szCHNo);
                                _task.DataRD[key] = sValue;
                            }
                        }
                        else
                        {
                            // Block read-back follows OneItemRead: with no channel, slot i + 1
                            // goes to item sznCom + i; channel blocks store szDataNo / 4 items,
                            // with channel i of item j at slot j * 4 + i.
                            if (szhundredsDigit == 0)
                            {
                                for (ushort i = 0; i < szDataNo; i++)
                                {
                                    sValue = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, i + 1));
                                    ushort nKmk = (ushort)(sznCom + i);
                                    string key = Common.GetDicKey(nKmk, szhundredsDigit);
                                    _task.DataRD[key] = sValue;
                                }
                            }
                            else
                            {
                                for (ushort j = 0; j < szDataNo / 4; j++)
                                {
                                    ushort nKmk = (ushort)(sznCom + j);
                                    for (int i = 1; i <= Common.MaxCHCount; i++)
                                    {
                                        sValue = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, j * 4 + i));
                                        string key = Common.GetDicKey(nKmk, i);
                                        _task.DataRD[key] = sValue;
                                    }
                                }
                            }
                        }

                        // ******************************************* //
                        // JOG時(補正係数ユニット出力)補正値再読み出し //
                        // ******************************************* //
                        if (sznCom >= 4 && sznCom <= 7)
                        {
                            #region 同Spanの場合
                            // 同Span設定の場合(全ch)
                            if (_task.SynchronizationSetFlg)
                            {
                                // 補正値設定(オフセット設定)
                                // コマンド変更
                                szCom = _task.Com_Kmk[103];
                                // 送受信開始
                                try
                                {
                                    // Writes to items 4 to 7 also change the offset item 103, so
                                    // it is read back. With SynchronizationSetFlg, the base 103
                                    // code is read with the same data count, and slot k + 1 is
                                    // stored as item 103 channel k + 1; a zero count reads "0001"
                                    // but stores nothing, because the loop runs szDataNo times.
                                    strBuf = _task.Sendcomm.ReadDT(szAdd, szCom, strDataNo);
                                }
                                catch { strBuf = string.Empty; }
                                // 送受信条件判定
                                readErr = _task.ComErrMk(nEqNo, strBuf);
                                // 正常受信時
                                if (readErr == Ecst._OK)
                                {
                                    for (ushort k = 0; k < szDataNo; k++)
                                    {
                                        sValue = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, k + 1));
                                        string key = Common.GetDicKey(103, k + 1);
                                        _task.DataRD[key] = sValue;
                                    }
                                }
                            }
                            #endregion
                            #region 個別Spanの場合
                            // 個別Span設定の場合(個別ch)
                            else if (!_task.SynchronizationSetFlg)
                            {
                                // 補正値設定(オフセット設定)
                                // コマンド変更
                                szCom = _task.Com_Kmk[103];

                                // Uses the same channel offset as the write command: channels 0
                                // and 1 use the base code (channel 1's), and channel n uses
                                // base+n-1.
                                if (szCHNo == 0) szCHNo = 1;
                                // Treating szCHNo 0 as channel 1 keeps the offset code, the DataRD
                                // key and the Mon1_StateFlag index szCHNo - 1 in range.
                                if (szCHNo == 1)
                                {
                                    szCom = _task.Com_Kmk[103];
                                }
                                else
                                {
                                    sValue = (short)API.ConvHexToInt(_task.Com_Kmk[103]);
                                    sValue = (short)(sValue + szCHNo - 1);
                                    szCom = API.Right("0000" + API.ConvShortToHex(sValue), 4);
                                    szCom = szCom.ToUpper();
                                }

                                // 送受信開始
                                try
                                {
                                    strBuf = _task.Sendcomm.ReadDT(szAdd, szCom, strDataNo);
                                }
                                catch { strBuf = string.Empty; }
                                // 送受信条件判定
                                readErr = _task.ComErrMk(nEqNo, strBuf);
                                // 正常受信時
                                if (readErr == Ecst._OK)
                                {
                                    // Only reply slot 1 is stored, as item 103 for this one
                                    // channel. A failed read of item 103 leaves DataRD and
                                    // Mon1_StateFlag unchanged and sets no error flag.
                                    sValue = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));
                                    string key = Common.GetDicKey(103, szCHNo);
                                    _task.DataRD[key] = sValue;
                                    // DataRDはLED点滅に使われているため状態フラグにも反映する
                                    _task.Mon1_StateFlag[szCHNo - 1].IntData = _task.DataRD[key];
                                }
                            }
                            #endregion
                        }

                        // 設定値以外は再読出しを行う。
                        if (_task.GetEListType(sznCom) != EListType._OneKmk)
                        {
                            // Items whose list type is not _OneKmk cause the whole item list of
                            // that type to be re-read through ThreadReadStart, for the same
                            // equipment.
                            _task.ThreadReadStart(nEqNo, _task.GetItemList(_task.GetEListType(sznCom), 0), true, true);
                        }
                    }
                    #endregion

                    #region QTC-1データ返送エラー
                    else if ((int)readErr >= 1)
                    {
                        // A failed read-back sets only ReadError; the write flags below depend on
                        // retErr alone.
                        _task.ReadError = true;
                    }
                    #endregion
                }
            }
            #endregion

            #region 書込み失敗時
            // Write failures are split by numeric result: 1 to 5 set Download_WriteError and
            // WriteError, 6 and above set the equipment's communication error and WriteError; the
            // result is returned either way.
            if ((int)retErr >= 1 && (int)retErr <= 5)
            {
                _task.Download_WriteError = true;
                _task.WriteError = true;
            }
            else if ((int)retErr >= 6)
            {
                _task.ComunicationError[nEqNo] = true;
                _task.WriteError = true;
            }
            #endregion

            return retErr;
        }

        /// <summary>
        /// ONLINE時の納入仕様書情報と設定値の照合
        /// </summary>
        /// <returns>0：読み出しエラー ／ 1：不一致 ／ 2：一致</returns>
        internal short OptionChk(int nEqNo = 999)
        {
            // Compares the option settings read from the device (items 135 and 136 per channel,
            // heater item 140) with a reference set chosen by RDFStat. Returns 2 on a match, 1 on
            // a mismatch, and 0 when a read reported an error or when an exception was shown in a
            // dialog.
            short[] _tProgF = new short[Common.MaxCHCount];
            short[] _CodeF = new short[Common.MaxCHCount];
            short _HeaterType = 0;
            short _event_option = 0;

            short ret = 0;

            try
            {
                // 納入仕様書情報を読み出す
                _task.ReadOptionError[nEqNo] = false;

                // Items 135 and 136 are read as channel blocks from channel 1 with count 4 and no
                // CH24Flg, which stores one item with Common.MaxCHCount channel values; 140 and
                // 141 are single values under channel 0. ReadOptionError was cleared just before,
                // so afterwards it reflects only these four reads.
                _task.Sendcomm.OneItemRead(nEqNo, 135, 1, 4, false);
                _task.Sendcomm.OneItemRead(nEqNo, 136, 1, 4, false);
                _task.Sendcomm.OneItemRead(nEqNo, 140, 0, 0, false);
                _task.Sendcomm.OneItemRead(nEqNo, 141, 0, 0, false);

                if (!_task.ReadOptionError[nEqNo])
                {

                    #region 納入仕様書取得

                    // The reference comes from one of five dictionaries picked by RDFStat; for any
                    // other state the arrays and heater value stay 0, and the device values are
                    // compared against zeros.
                    if (_task.RDFStat == ERDFs._CopyData)
                    {
                        for (int i = 0; i < Common.MaxCHCount; i++)
                        {
                            _tProgF[i] = _task.DataCopy[Common.GetDicKey(135, i + 1)];
                            _CodeF[i] = _task.DataCopy[Common.GetDicKey(136, i + 1)];
                        }
                        _HeaterType = _task.DataCopy[Common.GetDicKey(140, 0)];
                        _event_option = _task.DataCopy[Common.GetDicKey(141, 0)];
                    }

                    else if (_task.RDFStat == ERDFs._ReadFile)
                    {
                        for (int i = 0; i < Common.MaxCHCount; i++)
                        {
                            _tProgF[i] = _task.DataRead[Common.GetDicKey(135, i + 1)];
                            _CodeF[i] = _task.DataRead[Common.GetDicKey(136, i + 1)];
                        }
                        _HeaterType = _task.DataRead[Common.GetDicKey(140, 0)];
                        _event_option = _task.DataRead[Common.GetDicKey(141, 0)];
                    }

                    else if (_task.RDFStat == ERDFs._NoneFile)
                    {
                        for (int i = 0; i < Common.MaxCHCount; i++)
                        {
                            _tProgF[i] = _task.DataDefaut[Common.GetDicKey(135, i + 1)];
                            _CodeF[i] = _task.DataDefaut[Common.GetDicKey(136, i + 1)];
                        }
                        _HeaterType = _task.DataDefaut[Common.GetDicKey(140, 0)];
                        _event_option = _task.DataDefaut[Common.GetDicKey(141, 0)];
                    }

                    else if (_task.RDFStat == ERDFs._QTCFile)
                    {
                        for (int i = 0; i < Common.MaxCHCount; i++)
                        {
                            _tProgF[i] = _task.DataRD[Common.GetDicKey(135, i + 1)];
                            _CodeF[i] = _task.DataRD[Common.GetDicKey(136, i + 1)];
                        }
                        _HeaterType = _task.DataRD[Common.GetDicKey(140, 0)];
                        _event_option = _task.DataRD[Common.GetDicKey(141, 0)];
                    }

                    else if (_task.RDFStat == ERDFs._ScreenSettingValue)
                    {
                        for (int i = 0; i < Common.MaxCHCount; i++)
                        {
                            _tProgF[i] = _task.DataScreenSetting[Common.GetDicKey(135, i + 1)];
                            _CodeF[i] = _task.DataScreenSetting[Common.GetDicKey(136, i + 1)];
                        }
                        _HeaterType = _task.DataScreenSetting[Common.GetDicKey(140, 0)];
                        _event_option = _task.DataScreenSetting[Common.GetDicKey(141, 0)];
                    }
                    #endregion

                    // The match covers the heater type and channels 1 to 4 of items 135 and 136,
                    // each against the value just read into DataRD, so Common.MaxCHCount must be
                    // at least 4; item 141 is not part of the comparison.
                    if (_HeaterType == _task.DataRD[Common.GetDicKey(140, 0)] &&
                        _tProgF[0] == _task.DataRD[Common.GetDicKey(135, 1)] &&
                        _tProgF[1] == _task.DataRD[Common.GetDicKey(135, 2)] &&
                        _tProgF[2] == _task.DataRD[Common.GetDicKey(135, 3)] &&
                        _tProgF[3] == _task.DataRD[Common.GetDicKey(135, 4)] &&
                        _CodeF[0] == _task.DataRD[Common.GetDicKey(136, 1)] &&
                        _CodeF[1] == _task.DataRD[Common.GetDicKey(136, 2)] &&
                        _CodeF[2] == _task.DataRD[Common.GetDicKey(136, 3)] &&
                        _CodeF[3] == _task.DataRD[Common.GetDicKey(136, 4)])
                    {
                        ret = 2;
                    }
                    else
                        ret = 1;
                }
                else
                {
                    ret = 0;
                    // The option-read error is cleared after being reported as 0, so it does not
                    // stay set for the next caller.
                    _task.ReadOptionError[nEqNo] = false;
                }

            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                // An exception is shown in a dialog titled with the method name, and ret stays 0.
                MessageBox.Show(strMessage, MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }

        /// <summary>
        /// ONLINE時のデータ接続チェック
        /// </summary>
        /// <returns></returns>
        internal short ConnectChk(int nEqNo = 999)
        {
            // Reads item 0 from the ConnectNo address and checks the model number. Returns 2 when
            // it equals Com_Skc[0] or Common.PRSNo_USB, 1 when a good reply holds another number,
            // and 0 on a send exception, an error reply or any other exception.
            short ret = 0;

            try
            {

                ushort nCom = 0;
                string szCom = _task.Com_Kmk[nCom];
                // 資料なし通信チェック
                _task.ComPortOpen = false;

                // ComPortOpen was cleared just above so that SendDT closes and reopens the port
                // before this probe. The address comes from OCK.ConnectNo; nEqNo is used only by
                // ComErrMk.
                string szAdd = _task.GetEqAddr(_task.OCK.ConnectNo);
                szAdd = szAdd.ToUpper();    // アルファベット(A-F)は大文字

                string strBuf = string.Empty;
                string strMsg;
                string CheckData = Common.GetDicKey(nCom, 0);

                // ●QTC-1通信
                try
                {
                    // The integer 3 selects the plain-read overload with 3 retries.
                    strBuf = _task.Sendcomm.ReadDT(szAdd, szCom, 3);
                }
                catch (Exception e)
                {
                    strMsg = e.Message;
                    CommErrorShow();
                    return ret;
                }

                // ●信号判定
                Ecst retErr = _task.ComErrMk(nEqNo, strBuf);
                // 正常受信した場合
                if (retErr == Ecst._OK)
                {
                    // On success the value is stored under key (0, 0) before it is compared.
                    _task.DataRD[CheckData] = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));

                    // 機種番号の照合
                    if (_task.DataRD[CheckData] == _task.Com_Skc[nCom] ||
                        _task.DataRD[CheckData] == Common.PRSNo_USB)
                    {
                        // Only a match updates DataEmpty and sets DataConnect; a reply with
                        // another number returns 1 and leaves both as they were.
                        ret = 2;
                        _task.DataEmpty[CheckData] = false;
                        _task.DataConnect = true;
                    }
                    else
                    {
                        ret = 1;
                    }
                }
                else
                {
                    // An error reply marks the item empty, clears DataConnect and returns 0.
                    _task.DataEmpty[CheckData] = true;
                    _task.DataConnect = false;
                }
            }
            catch (Exception e)
            {
                string strMessage = e.Message;
                MessageBox.Show(strMessage, MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }

        /// <summary>
        /// QTC-1の2ch/4ch判定
        /// </summary>
        /// <param name="nEqNo">設備番号</param>
        /// <returns>True：2ch(または無通信) ／ False：4ch</returns>
        internal bool QTC1_4CHor2CHCheck(int nEqNo = 1)
        {
            // Starts true, so a send exception, an error reply or an exception caught below all
            // report 2 channels; false comes only from a good reply with bit B2 clear.
            bool ret = true;

            try
            {

                // Item 2 carries the option information. Bit 2 set means 2 channels.
                ushort nCom = 2;//OutPutTimingInformationFlag
                string szCom = _task.Com_Kmk[nCom];
                // 資料なし通信チェック
                _task.ComPortOpen = false;

                // Same probe setup as ConnectChk: the cleared port flag makes SendDT reopen the
                // port, and the address comes from OCK.ConnectNo while nEqNo only feeds ComErrMk.
                string szAdd = _task.GetEqAddr(_task.OCK.ConnectNo);
                szAdd = szAdd.ToUpper();    // アルファベット(A-F)は大文字

                string strBuf = string.Empty;
                string strMsg;
                string CheckData = Common.GetDicKey(nCom, 0);

                try
                {
                    strBuf = _task.Sendcomm.ReadDT(szAdd, szCom, 3);
                }
                catch (Exception e)
                {
                    strMsg = e.Message;
                    CommErrorShow();
                    return ret;
                }

                Ecst retErr = _task.ComErrMk(nEqNo, strBuf);
                if (retErr == Ecst._OK)
                {
                    string OutPutTiming_Get = Common.GetDicKey(2, 0);

                    // The raw reply value is stored in CheckOption_InforFlag, not in DataRD, and
                    // its bit B2 decides the result.
                    _task.CheckOption_InforFlag.IntData = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));

                    if (_task.CheckOption_InforFlag.BitONCheck(BIT.B2))// 2ch
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                else//無通信時
                {
                    ret = true;
                }
            }
            catch (Exception e)
            {
                string strMessage = e.Message;
                MessageBox.Show(strMessage, MethodBase.GetCurrentMethod().Name);
            }

            return ret;
        }

        /// <summary>
        /// アップデータオープン時のQTC-1データ接続チェック 
        /// </summary>
        /// <returns></returns>
        internal short ConnectChk_DataUpdate()
        {
            // Probes the device with the literal command "0000" and stores the returned number in
            // ReadPRSNo. Returns 2 when it equals any of QTCPRSNo, QTCPRSNo_USB or their T3174
            // forms, 1 for another number, 3 when ComErrMk reports _NonRespon, and 0 for any other
            // error or an exception.
            short ret = 0;

            try
            {
                // nEqNo is taken from ConnectNo here, so the address and the ComErrMk
                // classification refer to the same equipment.
                int nEqNo = _task.OCK.ConnectNo;

                string szCom = "0000";

                // 資料なし通信チェック
                _task.ComPortOpen = false;

                string szAdd = _task.GetEqAddr(_task.OCK.ConnectNo);
                szAdd = szAdd.ToUpper();    // アルファベット(A-F)は大文字

                string strBuf;

                // ●QTC-1通信
                try
                {
                    // Goes through the normal QTCCom path in SendDT, not through DataUpdateSendDT,
                    // with 3 retries.
                    strBuf = _task.Sendcomm.ReadDT(szAdd, szCom, 3);
                }
                catch (Exception e)
                {
                    string strMsg = e.Message;
                    CommErrorShow();
                    return ret;
                }

                // ●信号判定
                Ecst retErr = _task.ComErrMk(nEqNo, strBuf);
                if (retErr == Ecst._OK)
                {
                    _task.ReadPRSNo = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));

                    if (_task.ReadPRSNo == _task.QTCPRSNo_USB || _task.ReadPRSNo == _task.QTCPRSNo || _task.ReadPRSNo == _task.QTCPRSNo_USB_T3174 || _task.ReadPRSNo == _task.QTCPRSNo_T3174)
                    {
                        ret = 2;
                    }

                    else
                    {
                        ret = 1;
                    }
                }
                else if (retErr == Ecst._NonRespon)
                {
                    ret = 3;
                }


            }
            catch (Exception e)
            {
                string strMessage = e.Message;
                MessageBox.Show(strMessage, MethodBase.GetCurrentMethod().Name);
            }

            return ret;
        }

        /// <summary>
        ///  ファームウェアアップデート専用の送受信
        /// </summary>
        /// <param name="Header"></param>
        /// <param name="ByteNo"></param>
        /// <param name="szAddr"></param>
        /// <param name="szData"></param>
        /// <param name="szOther"></param>
        /// <param name="szSum"></param>
        /// <param name="sRtry"></param>
        /// <param name="szDtnum"></param>
        /// <param name="szBnum"></param>
        /// <returns></returns>
        public string DataUpdateSendDT(string Header, string ByteNo, string szAddr, string szData = "", string szOther = "",string szSum="", short sRtry = 1, string szDtnum = "", string szBnum = "")
        {
            // Follows the SendDT pattern on DataUpdateCom, with its own open flag
            // ComUpdate_ComPortOpen; Header, ByteNo, szAddr, szData, szOther, szSum and sRtry are
            // passed to RWComm as given.
            string strBuf = string.Empty;
            bool ret = false;
            string strMsg;

            // Shares _lock with SendDT, so update traffic and normal traffic from this instance
            // are serialized against each other.
            lock (_lock)
            {
                #region オフライン除外
                if (_task.Live == false) return strBuf;
                #endregion

                #region COMポートオープン確認
                // A cleared ComUpdate_ComPortOpen makes the call close and reopen DataUpdateCom
                // first; if reopening fails, it returns empty without sending.
                if (_task.ComUpdate_ComPortOpen == false)
                {
                    _task.DataUpdateCom.PortClose();
                    ret = _task.DataUpdateCom.PortOpen();
                    if (ret == true)
                    {
                        _task.ComUpdate_ComPortOpen = true;
                    }
                    else
                    {
                        _task.ComUpdate_ComPortOpen = false;
                        return string.Empty;
                    }
                }
                #endregion

                _task.DataUpdateCom.RecvBufClear();
                _task.DataUpdateCom.SendBufClear();
                // The timeout is set to 3000 on every call, separately from the QTCCom timeout and
                // from DeviceTimeout.
                _task.DataUpdateCom.TimeOut = 3000;
                try
                {
                    strBuf = _task.DataUpdateCom.RWComm(Header, ByteNo,szAddr, szData, szOther,szSum,sRtry);
                }
                catch (Exception e)
                {
                    strMsg = e.Message;
                    // Unlike SendDT, an exception shows no dialog and does not call CommErrorShow;
                    // it only marks the update port closed, so the next call reopens it, and
                    // returns empty.
                    _task.ComUpdate_ComPortOpen = false;
                    return string.Empty;
                }
            }

            return strBuf;
        }

        /// <summary>
        /// バージョン確認
        /// </summary>
        /// <returns></returns>
        internal short QTC1VersionChk(int nEqNo = 1)
        {

            // Reads item 142 once, with retry count 1. On a good reply it stores the value in
            // DataRD and as four-character hex text in RD_VER_number_text, then returns 2;
            // otherwise it returns 0, and exceptions are discarded without a dialog.
            short ret = 0;

            try
            {
                ushort i_ver = 142;
                string szAdd_ver;
                string szCom_ver = _task.Com_Kmk[i_ver];
                // 資料なし通信チェック
                _task.ComPortOpen = false;

                szAdd_ver = _task.GetEqAddr(_task.OCK.ConnectNo);
                szAdd_ver = szAdd_ver.ToUpper();    // アルファベット(A-F)は大文字

                string strBuf;
                string strMsg;
                string CheckData = Common.GetDicKey(i_ver, 0);

                // ●データ通信
                try
                {
                    strBuf = _task.Sendcomm.ReadDT(szAdd_ver, szCom_ver,1);
                }
                catch (Exception e)
                {
                    strMsg = e.Message;
                    CommErrorShow();
                    return ret;
                }

                // ●信号判定
                Ecst retErr = _task.ComErrMk(nEqNo, strBuf);
                if (retErr == Ecst._OK)
                {

                    _task.DataRD[CheckData] = (short)API.ConvHexToInt(_task.QTCCom.GetNData(null, 1));

                    // The value is converted to hex, prefixed with zeros and cut to four
                    // characters by API.Right; a stored value of 0x0123 becomes "0123".
                    _task.RD_VER_number_text = API.Right("0000" + API.ConvShortToHex(_task.DataRD[CheckData]), 4);

                    ret = 2;
                    _task.DataEmpty[CheckData] = false;
                }
                else
                {
                    // An error reply marks item 142 empty; RD_VER_number_text keeps its previous
                    // text.
                    _task.DataEmpty[CheckData] = true;
                }

            }
            catch (Exception)
            {

            }
            // 0 is returned for an error reply and for an exception alike.
            return ret;
        }



    }
}
