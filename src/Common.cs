/*
 * Shared constants and static helpers for the NORDATRO program. The constants cover channel,
 * address and item counts, the ASCII control values ACK, NAK and ESC, folder and file names, and
 * the numbered command codes 0 through 170. XMLRead and XMLWrite build the same folder under the
 * user's application data directory from CYVORIO_FOLDER and TELRELOR_QTC101M_Vxx_FOLDER and create
 * it when it is missing. They then load or save objects there with XmlSerializer, so a file saved
 * under a name by one is the file loaded under that name by the other. Both show exceptions in a
 * message box and report failure through their return value instead of throwing. GetDicKey turns a
 * command code and a channel number into a text key, and its two overloads give the same format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Reflection;

namespace NORDATRO
{
    /// <summary>
    /// All members are static or const except ToInt, which is an instance method, so calling it
    /// needs a Common object made with the implicit parameterless constructor. The counts and codes
    /// here are const, so their values are copied into the code that uses them at compile time.
    /// After a change, every assembly that references them must be rebuilt to pick up the new
    /// value.
    /// </summary>
    public class Common
    {
        #region// Common Constants
        /// <summary>
        /// 最大の設定変数ID（制御用）（要求が0000-0095なので、最大値は95）
        /// </summary>
        public const Int16 MaxEqCount = 96;

        /// <summary>
        /// CHのMax
        /// </summary>
        public const Int16 MaxCHCount = 4;

        /// <summary>
        /// 4CHコントローラの最大CH数
        /// </summary>
        public const Int16 MaxCHCount_4CH = 4;

        /// <summary>
        /// 2CHコントローラの最大CH数
        /// </summary>
        public const Int16 MaxCHCount_2CH = 2;

        /// <summary>
        /// 内部アドレスの最大数（計算時の配列のサイズ）
        /// </summary>
        public const Int16 MaxAdrCount = 171;

        /// <summary>
        /// 各形番の鍵コードの最大数
        /// </summary>
        public const Int16 MaxKmkCount_KakuKmkDownload = 360;

        /// <summary>
        /// 鍵コードのユニットの最大数
        /// </summary>
        public const Int16 MaxModuleCount = 16;

        /// <summary>
        /// SIFの鍵コードの最大数
        /// </summary>
        public const Int16 MaxSIFKmkCount = 17;

        /// <summary>
        /// Portの最大数（sln8:0-255:8bitで表現できる最大値）
        /// </summary>
        public const UInt16 MaxPortNo = 256;
        #endregion //Common Constants

        #region// Common Constants
        /// <summary>ACK（受信OK)</summary>
        public const UInt16 ACK = 06;
        /// <summary>NAK(受信NG）</summary>
        public const UInt16 NAK = 21;
        /// <summary>ESC</summary>
        public const UInt16 ESC = 27;
        
        /// <summary>
        /// データファイル
        /// </summary>
        public const string DataFile = "DadrQTC.dat";

        //通信バージョン情報ファイル
        public const string VersionFile = "VersionInforQTC1.dat";

        /// <summary>
        /// USBポートのnodeno
        /// </summary>
        public const Int16 PRSNo_USB = -30734;

        #endregion //Common constants

        #region// Folder Name Constants
        /// <summary>
        /// CYVORIOフォルダ名
        /// </summary>
        public const string CYVORIO_FOLDER = "ORBIT INSTRUMENTS";

        /// <summary>
        /// ソフトウェア名フォルダ名
        /// </summary>
        public const string TELRELOR_QTC101M_Vxx_FOLDER = "TELRELOR-QTC101M_T3174B_V100";
      
        // 各ソフトのフォルダ名更新時に変更すること
        public const string QTC1_2 = "QTC1_2_";
        /// <summary>
        /// Neither prefix is part of the path that XMLRead and XMLWrite build. Editing them when
        /// folder names change, as the note above asks, does not move where the XML files are
        /// stored.
        /// </summary>
        public const string QTC1_4 = "QTC1_4_";

        /// <summary>
        /// QTC1フォルダ名
        /// </summary>
        public const string VersionFolder = "QTC1 Software";

        /// <summary>
        /// Loggingフォルダ名
        /// </summary>
        public const string LOGGING_FOLDER = "Logging";

        /// <summary>
        /// Setdataフォルダ名
        /// </summary>
        public const string SETDATA_FOLDER = "Setdata";

        /// <summary>
        /// SIFdataフォルダ名
        /// </summary>
        public const string SIFDATA_FOLDER = "SIFdata";

        /// <summary>
        /// ファイル名
        /// </summary>
        private const string G_ERRLOGFILE = @"\error.log";
        /// <summary>
        /// ファイルサイズ
        /// </summary>
        private const Int32 G_MAX_ERRORLOG_SIZE = 1048576;   // 最大値：1024*1024=1048576
        #endregion//Folder Name Constants

        #region// path Constants
        /// <summary>
        /// ノード数
        /// </summary>
        public const UInt16 NodeNoMax = 6;

        /// <summary>
        /// モニタ形番数
        /// </summary>

        public const UInt16 MonitorkmkNo = 8;
        /// <summary>
        /// Has no summary of its own, since the summary above belongs to MonitorkmkNo. Like the
        /// other counts here it is a UInt16 const, so arithmetic with it in callers is done in int
        /// unless the result is cast back.
        /// </summary>
        public const UInt16 MonitorUntenkmkNo = 4;

        /// <summary>
        /// 制御形番数
        /// </summary>

        public const UInt16 ControlkmkNo = 19;

        /// <summary>
        /// アラーム形番数
        /// </summary>

        public const UInt16 AlarmkmkNo = 18;

        /// <summary>
        /// 入力形番数
        /// </summary>
        public const UInt16 InputkmkNo = 7;

        /// <summary>
        /// 出力形番数
        /// </summary>
        public const UInt16 OutputkmkNo = 7;

        /// <summary>
        /// 標準形番数
        /// </summary>
        public const UInt16 HyojunkmkNo = 2;

        /// <summary>
        /// 拡張制御形番数
        /// </summary>
        public const UInt16 KakuchoukmkNo = 10;

        /// <summary>
        /// オプション形番数
        /// </summary>
        public const UInt16 OptionkmkNo = 1;

        /// <summary>
        /// 詳細モニタ形番数
        /// </summary>

        public const UInt16 ShousaikmkNo = 16;

        /// <summary>
        /// エラー履歴形番数
        /// </summary>
        public const UInt16 ErrorRirekikmkNo = 20;

        /// <summary>
        /// インフォメーション形番数
        /// </summary>
        public const UInt16 InforkmkNo = 12;

        /// <summary>
        /// 設定数値リミットMax値
        /// </summary>
        public const UInt64 SetValueMax = 4294967295;
        #endregion//path Constants

        #region// SIF形番定数
        /// <summary>
        /// SIF形番モニタデータグループ数
        /// </summary>
        public const UInt16 SIFMonitorGroupKmkNo = 16;

        /// <summary>
        /// SIF形番モニタ数
        /// </summary>
        public const UInt16 SIFMonitorKmkNo = 48;

        /// <summary>
        /// SIF形番設定数
        /// </summary>
        public const UInt16 SIFSetKmkNo = 112;
        #endregion//

        #region// 通信コマンドコード
        ///<summary>データコード全表示部分同期読み出し</summary>	
        public const UInt16 Com_0000 = 0;
        ///<summary>データコード区画部分同期読み出し</summary>	
        public const UInt16 Com_0001 = 1;
        ///<summary>データコード部分同期読み出し</summary>	
        public const UInt16 Com_0002 = 2;
        ///<summary>データコード２ワード分同期読み出し</summary>	
        public const UInt16 Com_0003 = 3;
        ///<summary>グループ部分同期読み出し</summary>	
        public const UInt16 Com_0004 = 4;
        ///<summary>データコード全表示部分非同期読み出し</summary>	
        public const UInt16 Com_0005 = 5;
        ///<summary>データコード区画部分非同期読み出し</summary>	
        public const UInt16 Com_0006 = 6;
        ///<summary>データコード部分非同期読み出し</summary>	
        public const UInt16 Com_0007 = 7;
        ///<summary>グループ部分非同期読み出し</summary>	
        public const UInt16 Com_0008 = 8;
        ///<summary>データコード全表示部分同期書き込み</summary>	
        public const UInt16 Com_0009 = 9;
        ///<summary>データコード区画部分同期書き込み</summary>	
        public const UInt16 Com_0010 = 10;
        ///<summary>データコード部分同期書き込み</summary>	
        public const UInt16 Com_0011 = 11;
        ///<summary>グループ部分同期書き込み</summary>	
        public const UInt16 Com_0012 = 12;
        ///<summary>データコード全表示部分非同期書き込み</summary>	
        public const UInt16 Com_0013 = 13;
        ///<summary>データコード区画部分非同期書き込み</summary>	
        public const UInt16 Com_0014 = 14;
        ///<summary>データコード部分非同期書き込み</summary>	
        public const UInt16 Com_0015 = 15;
        ///<summary>グループ部分非同期書き込み</summary>	
        public const UInt16 Com_0016 = 16;
        ///<summary>データコード画面同期読み出し</summary>	
        public const UInt16 Com_0017 = 17;
        ///<summary>データコード画面非同期読み出し</summary>	
        public const UInt16 Com_0018 = 18;
        ///<summary>データコード画面同期書き込み</summary>	
        public const UInt16 Com_0019 = 19;
        ///<summary>データコード画面非同期書き込み</summary>	
        public const UInt16 Com_0020 = 20;
        ///<summary>持続モニタ設定の読み出し</summary>	
        public const UInt16 Com_0021 = 21;
        ///<summary>持続モニタ設定の書き込み</summary>	
        public const UInt16 Com_0022 = 22;
        ///<summary>データ一括書込み</summary>	
        public const UInt16 Com_0023 = 23;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0024 = 24;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0025 = 25;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0026 = 26;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0027 = 27;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0028 = 28;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0029 = 29;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0030 = 30;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0031 = 31;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0032 = 32;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0033 = 33;
        ///<summary>専用キー設定データ読み出し 同期</summary>	
        public const UInt16 Com_0034 = 34;
        ///<summary>専用キー設定データ読み出し 非同期</summary>	
        public const UInt16 Com_0035 = 35;
        ///<summary>専用キーカスタム用書き込みデータコード全表示部分同期書き込み</summary>	
        public const UInt16 Com_0036 = 36;
        ///<summary>専用キーカスタム用書き込みデータコード部分同期書き込み</summary>	
        public const UInt16 Com_0037 = 37;
        ///<summary>専用キーカスタム用書き込みグループ部分同期書き込み</summary>	
        public const UInt16 Com_0038 = 38;
        ///<summary>専用キーカスタム用書き込みデータコード全表示部分非同期書き込み</summary>	
        public const UInt16 Com_0039 = 39;
        ///<summary>専用キーカスタム用書き込みデータコード部分非同期書き込み</summary>	
        public const UInt16 Com_0040 = 40;
        ///<summary>専用キーカスタム用書き込みグループ部分非同期書き込み</summary>	
        public const UInt16 Com_0041 = 41;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0042 = 42;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0043 = 43;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0044 = 44;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0045 = 45;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0046 = 46;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0047 = 47;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0048 = 48;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0049 = 49;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0050 = 50;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0051 = 51;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0052 = 52;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0053 = 53;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0054 = 54;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0055 = 55;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0056 = 56;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0057 = 57;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0058 = 58;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0059 = 59;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0060 = 60;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0061 = 61;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0062 = 62;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0063 = 63;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0064 = 64;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0065 = 65;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0066 = 66;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0067 = 67;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0068 = 68;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0069 = 69;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0070 = 70;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0071 = 71;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0072 = 72;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0073 = 73;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0074 = 74;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0075 = 75;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0076 = 76;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0077 = 77;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0078 = 78;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0079 = 79;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0080 = 80;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0081 = 81;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0082 = 82;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0083 = 83;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0084 = 84;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0085 = 85;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0086 = 86;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0087 = 87;
        ///<summary>ユーザー権限－ハードカギアンロック命令データ非同期書き込み</summary>	
        public const UInt16 Com_0088 = 88;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0089 = 89;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0090 = 90;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0091 = 91;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0092 = 92;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0093 = 93;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0094 = 94;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0095 = 95;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0096 = 96;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0097 = 97;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0098 = 98;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0099 = 99;
        ///<summary>アクセスレベルロック命令(ユーザー権限関連用)</summary>	
        public const UInt16 Com_0100 = 100;
        ///<summary>アクセスレベルロック命令（ハードロック関連用）</summary>	
        public const UInt16 Com_0101 = 101;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0102 = 102;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0103 = 103;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0104 = 104;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0105 = 105;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0106 = 106;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0107 = 107;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0108 = 108;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0109 = 109;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0110 = 110;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0111 = 111;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0112 = 112;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0113 = 113;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0114 = 114;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0115 = 115;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0116 = 116;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0117 = 117;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0118 = 118;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0119 = 119;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0120 = 120;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0121 = 121;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0122 = 122;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0123 = 123;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0124 = 124;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0125 = 125;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0126 = 126;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0127 = 127;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0128 = 128;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0129 = 129;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0130 = 130;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0131 = 131;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0132 = 132;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0133 = 133;
        ///<summary>OUT4強制ON・ON光:直方グループ稼動判定</summary>	
        public const UInt16 Com_0134 = 134;
        ///<summary>OUT4強制ON・OFF光:直方グループ停止判定</summary>	
        public const UInt16 Com_0135 = 135;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0136 = 136;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0137 = 137;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0138 = 138;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0139 = 139;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0140 = 140;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0141 = 141;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0142 = 142;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0143 = 143;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0144 = 144;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0145 = 145;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0146 = 146;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0147 = 147;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0148 = 148;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0149 = 149;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0150 = 150;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0151 = 151;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0152 = 152;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0153 = 153;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0154 = 154;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0155 = 155;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0156 = 156;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0157 = 157;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0158 = 158;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0159 = 159;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0160 = 160;
        ///<summary>外部アナログ出力・外部リモート信号ON要求 OUT4強制ON・ON光要求:直方グループ稼動</summary>	
        public const UInt16 Com_0161 = 161;
        ///<summary>外部アナログ出力・外部リモート信号OFF要求 OUT4強制ON・OFF光要求:直方グループ停止</summary>	
        public const UInt16 Com_0162 = 162;
        ///<summary>外部アナログ出力・外部リモート信号OFF読出し OUT4強制ON・OFF光読出し:直方グループ停止判定</summary>	
        public const UInt16 Com_0163 = 163;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0164 = 164;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0165 = 165;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0166 = 166;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0167 = 167;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0168 = 168;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0169 = 169;
        ///<summary>戻し</summary>	
        public const UInt16 Com_0170 = 170;
        #endregion//通信コマンドコード

        #region// 関数
        /// <summary>
        /// アセンブリバージョン
        /// </summary>
        /// <returns>アセンブリバージョン</returns>
        public static string GetAssemblyVersion()
        {
            // GetExecutingAssembly returns the assembly that contains this Common class. That
            // assembly is the version source even when a different executable is the entry point
            // that loaded it.
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Version myVersion = myAssembly.GetName().Version;
            return myVersion.ToString();
        }

        public static void f_SystemError(Exception ex)
        {
            if (ex == null)
                return;
        }

        /// <summary>
        /// エラーログ出力
        /// </summary>
        /// <param name="szMessage">メッセージ</param>
        public static void f_SystemErrorSaveLog(string szMessage)
        {
            try
            {
                Application.UseWaitCursor = true;
                return;
            }
            catch (System.Exception)
            {
                return;
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// 文字列のint変換
        /// </summary>
        /// <param name="obj">文字列データ</param>
        /// <param name="nDefault">変換できなかった場合の値</param>
        /// <returns></returns>
        public int ToInt(object obj, int nDefault)
        {
            // A null input returns nDefault here, before ToString is called, since calling
            // ToString on null would throw.
            if (obj == null)
                return nDefault;
            // n gets the parsed value only when TryParse succeeds. On failure TryParse sets it to
            // 0, which is why nDefault is returned instead of n.
            int n;
            // Any object is first turned into text, so a boxed int 42 gives "42" and parses to 42.
            // The inputs "12.5", "abc", an empty string and "3000000000" (beyond the int range)
            // all fail and fall through to nDefault. Surrounding spaces and a leading sign are
            // accepted, so " -7 " gives -7.
            if (int.TryParse(obj.ToString(), out n))
                return n;
            // Reached for every text that is not a whole number within the int range, so callers
            // cannot tell a failed parse from an input equal to nDefault.
            return nDefault;
        }

        /// <summary>
        /// コントロール名に一致するリストのインデックスを検索
        /// </summary>
        /// <param name="ctrl">コントロール</param>
        /// <param name="list">コントロール位置情報のリスト</param>
        /// <returns>インデックス（見つからない場合は-1）</returns>
        public static int SearchCtrlIndex(Control ctrl, List<ControlPositionType> list)
        {
            // ctrl must not be null, since Name is read here. A control whose Name is null or
            // empty returns -1 at once, so it never matches a list entry that also has an empty
            // Name.
            if (string.IsNullOrEmpty(ctrl.Name))
                return -1;

            // Scans in order from index 0. list must not be null, and an empty list skips the loop
            // and returns -1.
            for (int i = 0; i < list.Count; i++)
            {
                // The == comparison on strings is ordinal and case-sensitive, so "btnOK" does not
                // match "btnOk".
                if (ctrl.Name == list[i].Name)
                {
                    // The first matching index is returned, so when two entries share a Name the
                    // later one is never found.
                    return i;
                }
            }
            // -1 means the scan ended without a match, and callers must check for it before using
            // the result as an index.
            return -1;
        }

        /// <summary>
        /// XMLファイルリード
        /// </summary>
        /// <param name="szFileName">ファイル名</param>
        /// <param name="type">型</param>
        /// <returns>XMLファイル</returns>
        public static object XMLRead(string szFileName, Type type)
        {
            // Stays null when the file does not exist or when any step throws. Callers get null in
            // both cases and must test for it before casting the result to the requested type.
            object obj = null;

            try
            {
                // ApplicationData is the per-user roaming application data folder, so each Windows
                // user gets a separate set of files.
                string szAppDataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string szCyvoRioFolder = System.IO.Path.Combine(szAppDataFolder, CYVORIO_FOLDER);
                // The two nested folders give ApplicationData\ORBIT
                // INSTRUMENTS\TELRELOR-QTC101M_T3174B_V100. XMLWrite builds the identical path,
                // and that is what lets a file written there be read back here.
                string szTelrelorQtc101MVxxFolder = System.IO.Path.Combine(szCyvoRioFolder, TELRELOR_QTC101M_Vxx_FOLDER);
                // The folder is created even though this method only reads. The first load for a
                // new user therefore leaves an empty folder behind and returns null, because no
                // file exists yet.
                if (!System.IO.Directory.Exists(szTelrelorQtc101MVxxFolder))
                {
                    // CreateDirectory also creates any missing parent folders, so a missing ORBIT
                    // INSTRUMENTS folder needs no separate call.
                    System.IO.Directory.CreateDirectory(szTelrelorQtc101MVxxFolder);
                }
                // If szFileName is itself a rooted path, Path.Combine returns it unchanged and the
                // file is read from that location instead of the application folder.
                string szPath = System.IO.Path.Combine(szTelrelorQtc101MVxxFolder, szFileName);
                // A missing file is not treated as an error: no message is shown and null is
                // returned.
                if (System.IO.File.Exists(szPath))
                {
                    // The serializer is built for the type argument, so the file's XML must match
                    // what XmlSerializer writes for that type. A file saved from an unrelated type
                    // makes Deserialize throw, which ends in the message box below.
                    XmlSerializer xs = new XmlSerializer(type);
                    // The two-argument FileStream constructor asks for read and write access. If
                    // that access is refused, the exception is caught below and null is returned.
                    using (FileStream fs = new FileStream(szPath, System.IO.FileMode.Open))
                    {
                        // Deserialize reads the XML document from the stream and returns the built
                        // object typed as object.
                        obj = xs.Deserialize(fs);
                        // The using block's Dispose closes the stream again on exit, which has no
                        // further effect. Dispose also releases the stream when Deserialize
                        // throws.
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message text is shown; its type and stack trace are
                // dropped.
                string szMessage = ex.Message;
                // The caption comes from reflection on the running method and reads "XMLRead",
                // which tells the user which operation failed.
                MessageBox.Show(szMessage, MethodBase.GetCurrentMethod().Name);
            }
            // Returns the deserialized object, or null when the file was absent or reading failed.
            return obj;
        }

        /// <summary>
        /// XMLファイルライト
        /// </summary>
        /// <param name="szFileName">ファイル名</param>
        /// <param name="obj">XMLファイルのデータ</param>
        /// <returns>保存の成功／失敗</returns>
        public static bool XMLWrite(string szFileName, object obj)
        {
            try
            {
                // Starts from the same per-user ApplicationData folder as XMLRead.
                string szAppDataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string szCyvoRioFolder = System.IO.Path.Combine(szAppDataFolder, CYVORIO_FOLDER);
                // These two Combine calls must stay in step with XMLRead's, or files saved here
                // will no longer be found when loading.
                string szTelrelorQtc101MVxxFolder = System.IO.Path.Combine(szCyvoRioFolder, TELRELOR_QTC101M_Vxx_FOLDER);
                // Creating the folder, and any missing parents, before opening the file keeps the
                // FileStream constructor from failing on the first save.
                if (!System.IO.Directory.Exists(szTelrelorQtc101MVxxFolder))
                {
                    System.IO.Directory.CreateDirectory(szTelrelorQtc101MVxxFolder);
                }
                // As in XMLRead, a rooted szFileName replaces the folder path entirely.
                string szFullPath = System.IO.Path.Combine(szTelrelorQtc101MVxxFolder, szFileName);
                // The serializer uses the runtime type of obj, not a declared type. A null obj
                // throws here, inside the try, so it ends in the message box and a false result.
                XmlSerializer xs = new XmlSerializer(obj.GetType());
                // FileMode.Create makes a new file or cuts an existing one to zero length before
                // anything is written. If Serialize throws partway, the earlier content is already
                // gone and the file holds only what was written before the failure.
                using (FileStream fs = new FileStream(szFullPath, System.IO.FileMode.Create))
                {
                    // Serialize writes the complete XML document for obj into the stream.
                    xs.Serialize(fs, obj);
                    // Closing flushes buffered bytes to disk before true is returned; the using
                    // block's Dispose afterwards has no further effect.
                    fs.Close();
                    // Returning inside the using block still runs Dispose on the way out.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, from folder creation through serialization, lands here, and only
                // its message text is kept.
                string szMessage = ex.Message;
                // The caption is "XMLWrite", the name of this method obtained by reflection.
                MessageBox.Show(szMessage, MethodBase.GetCurrentMethod().Name);
            }
            // Reached only through the catch block, so false means a message box has already been
            // shown.
            return false;
        }

        /// <summary>
        /// dictionaryのキーを作る
        /// </summary>
        /// <param name="sznCom">通信コマンドコード</param>
        /// <param name="CHNo">CH番号</param>
        /// <returns>dictionaryのキー</returns>
        public static string GetDicKey(UInt16 sznCom, int CHNo)
        {
            // The command is padded to at least four digits and the channel is printed without
            // padding. Command 23 on channel 2 gives "0023:2", command 170 on channel 1 gives
            // "0170:1", and command 23 on channel 10 gives "0023:10". Commands above 9999 are not
            // cut, and a negative channel keeps its sign, as in "0005:-1".
            return string.Format("{0:0000}:{1:0}", sznCom, CHNo);
        }

        /// <summary>
        /// Lets callers holding UInt32 values build keys in the same format as the UInt16 overload.
        /// </summary>
        public static string GetDicKey(UInt32 sznCom, UInt32 CHNo)
        {
            // In the default unchecked context the casts keep only the low bits. Command 65536 on
            // channel 2 becomes 0 and gives "0000:2", the same key as command 0. A channel of
            // 4294967295 becomes -1.
            return GetDicKey((UInt16)sznCom, (int)CHNo);
        }
        #endregion//関数
    }
}
