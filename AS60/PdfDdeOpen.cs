/*
 * Opens a PDF in Acrobat over DDE. open creates the COM object for the ACROBAT ProgID, starts a
 * client-only DDEML instance and retries connecting to the ACRO_DDESERVER service on the
 * ACRO_DDETOPIC topic until it succeeds or the delay limit passes. execute sends a DocOpen command
 * for one file over that conversation, and close disconnects, frees both string handles and ends
 * the instance. Calls must run open, then execute any number of times, then close, because the
 * later calls use the instance id, handles and conversation that open stores in fields. Failures
 * surface as Exception carrying a DDE error name.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Drameza.ELVERIX.AS60
{
    public class PdfDdeOpen
    {
        private const string ACROBAT = "AcroExch.Document";
        private const string ACRO_DDESERVER = "acroview";
        private const string ACRO_DDETOPIC = "control";
        /// <summary>
        /// Limit in milliseconds on the cumulative delay counter of the connect loop, not on the
        /// wall time it waits.
        /// </summary>
        private const int MAX_TIMEOUT = 3000;
        /// <summary>
        /// Step added to the delay counter before each sleep.
        /// </summary>
        private const int STEP_SIZE = 200;

        /// <summary>
        /// With DDE_CMD_STRING_E this builds the command [DocOpen("path")] around the file name.
        /// </summary>
        private const string DDE_CMD_STRING_S = "[DocOpen(\""; 
        private const string DDE_CMD_STRING_E = "\")]";

        #region DDE処理用 定数定義
        //取り決め済み定義
        //----------------
        const uint APPCMD_CLIENTONLY = 0x00000010;

        const int XCLASS_FLAGS = 0x00004000;
        /// <summary>
        /// Execute transaction type, flagged with XCLASS_FLAGS as DdeClientTransaction expects.
        /// </summary>
        const int XTYP_EXECUTE = 0x4050 | XCLASS_FLAGS;

        /// <summary>
        /// The DMLERR values below are DDEML error codes compared against DdeGetLastError.
        /// </summary>
        const int DMLERR_NO_ERROR = 0;
        const int DMLERR_ADVACKTIMEOUT = 0x00004000;
        const int DMLERR_BUSY = 0x00004001;
        const int DMLERR_DATAACKTIMEOUT = 0x00004002;
        const int DMLERR_DLL_NOT_INITIALIZED = 0x00004003;
        const int DMLERR_DLL_USAGE = 0x00004004;
        const int DMLERR_EXECACKTIMEOUT = 0x00004005;
        const int DMLERR_INVALIDPARAMETER = 0x00004006;
        const int DMLERR_LOW_MEMORY = 0x00004007;
        const int DMLERR_MEMORY_ERROR = 0x00004008;
        const int DMLERR_NOTPROCESSED = 0x00004009;
        const int DMLERR_NO_CONV_ESTABLISHED = 0x0000400a;
        const int DMLERR_POKEACKTIMEOUT = 0x0000400b;
        const int DMLERR_POSTMSG_FAILED = 0x0000400c;
        const int DMLERR_REENTRANCY = 0x0000400d;
        const int DMLERR_SERVER_DIED = 0x0000400e;
        const int DMLERR_SYS_ERROR = 0x0000400f;
        const int DMLERR_UNADVACKTIMEOUT = 0x00004010;
        const int DMLERR_UNFOUND_QUEUE_ID = 0x00004011;

        #endregion

        #region DDE処理用 Native API

        // コールバック関数のデリゲート
        private delegate string DDE_ProcessMessage();

        // DDE初期化
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint DdeInitialize(ref uint pidInst, DDE_ProcessMessage pfnCallback, uint afCmd, uint ulRes);

        // DDE文字ハンドルの作成 
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeCreateStringHandle(uint idInst, string psz, int iCodePage);

        // DDE接続
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeConnect(uint idInst, IntPtr hszService, IntPtr hszTopic, IntPtr pCC);

        // AP間でDDE通信
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern Int64 DdeClientTransaction(byte[] pData, Int32 cbData, IntPtr hConv, IntPtr hszItem, uint wFmt, uint wType, uint dwTimeout, ref uint pdwResult);

        // DDE通信の最終エラーを取得
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint DdeGetLastError(uint idInst);
        
        // AP間のDDE通信切断
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeDisconnect(IntPtr hConv);

        // DDE文字ハンドルの開放 
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeFreeStringHandle(uint idInst ,IntPtr hsz);

        // DDE終了
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint DdeUninitialize(uint idInst);
       

        #endregion

        // プロパティ変数
        IntPtr _hszServerName;
        IntPtr _hszTopicName;
        IntPtr _hConversation;
        /// <summary>
        /// Starts at 0 as a field default; DdeInitialize writes the new instance id into it through
        /// the ref argument, and every later call passes it back.
        /// </summary>
        uint _id;
        /// <summary>
        /// Held only in this field; no member of it is called in this class.
        /// </summary>
        object _acrobat;

        public void open()
        {
            // An unregistered ProgID yields a null type, and CreateInstance then throws
            // ArgumentNullException.
            Type type = Type.GetTypeFromProgID(ACROBAT);
            _acrobat = Activator.CreateInstance(type);

            //DDE初期化
            uint ret = DdeInitialize(ref _id, pfnCallback(), APPCMD_CLIENTONLY, 0);
            if (ret != DMLERR_NO_ERROR)
            {
                throw new Exception("DdeInitialize Error!!");
            }

            // Both string handles stay alive until close frees them.
            _hszServerName = DdeCreateStringHandle(_id,ACRO_DDESERVER,0);
            _hszTopicName = DdeCreateStringHandle(_id, ACRO_DDETOPIC, 0);

            // Each sleep lasts the new counter value (200, 400, ... 3200 ms), and the loop breaks
            // once the counter exceeds 3000, so it makes up to 17 connect attempts over about 27.2
            // seconds of sleep.
            int totalDelay=0;
            do
            {
                _hConversation = DdeConnect(_id, _hszServerName, _hszTopicName, IntPtr.Zero);
                if (_hConversation.ToInt32() != 0 || totalDelay > MAX_TIMEOUT)
                {
                    break;
                }
                Thread.Sleep(totalDelay += STEP_SIZE);
            } while (true);


            uint Err = DdeGetLastError(_id);
            // The error code is consulted only when no conversation was made; codes other than
            // these three fall through to the generic throw below.
            switch (_hConversation.ToInt32() == 0 ? Err : DMLERR_NO_ERROR)
            {
                case DMLERR_DLL_NOT_INITIALIZED:
                    throw new Exception("DMLERR_DLL_NOT_INITIALIZED");
                case DMLERR_INVALIDPARAMETER:
                    throw new Exception("DMLERR_INVALIDPARAMETER");
                case DMLERR_NO_CONV_ESTABLISHED:
                    throw new Exception("DMLERR_NO_CONV_ESTABLISHED");
            }


            // DDE確立でなければ抜ける。
            if (_hConversation.ToInt32() == 0)
            {
                throw new Exception("DdeConnect Error!!");
            }

        }

        public void execute(string fileName)
        {

            uint vResult = 0;


            string sTmp = DDE_CMD_STRING_S + fileName + DDE_CMD_STRING_E;
            // Encoding.Unicode gives UTF-16LE bytes with no terminating null, and cbData receives
            // their byte length.
            byte[] uniCode = Encoding.Unicode.GetBytes(sTmp);

            // Waits up to 30000 ms for the server; ret is not checked, and the outcome is judged
            // only from DdeGetLastError.
            uint ret = (uint)DdeClientTransaction(uniCode, uniCode.Length, _hConversation, IntPtr.Zero, 1, XTYP_EXECUTE, 30000, ref vResult);

            uint Err = DdeGetLastError(_id);
            // Any code not listed, including DMLERR_NO_ERROR, lets the method return normally.
            switch (Err)
            {
                case DMLERR_ADVACKTIMEOUT:
                    throw new Exception("DMLERR_ADVACKTIMEOUT");
                case DMLERR_BUSY:
                    throw new Exception("DMLERR_BUSY");
                case DMLERR_DATAACKTIMEOUT:
                    throw new Exception("DMLERR_DATAACKTIMEOUT");
                case DMLERR_DLL_NOT_INITIALIZED:
                    throw new Exception("DMLERR_DLL_NOT_INITIALIZED");
                case DMLERR_DLL_USAGE:
                    throw new Exception("DMLERR_DLL_USAGE");
                case DMLERR_EXECACKTIMEOUT:
                    throw new Exception("DMLERR_EXECACKTIMEOUT");
                case DMLERR_INVALIDPARAMETER:
                    throw new Exception("DMLERR_INVALIDPARAMETER");
                case DMLERR_LOW_MEMORY:
                    throw new Exception("DMLERR_LOW_MEMORY");
                case DMLERR_MEMORY_ERROR:
                    throw new Exception("DMLERR_MEMORY_ERROR");
                case DMLERR_NOTPROCESSED:
                    throw new Exception("DMLERR_NOTPROCESSED");
                case DMLERR_NO_CONV_ESTABLISHED:
                    throw new Exception("DMLERR_NO_CONV_ESTABLISHED");
                case DMLERR_POKEACKTIMEOUT:
                    throw new Exception("DMLERR_POKEACKTIMEOUT");
                case DMLERR_POSTMSG_FAILED:
                    throw new Exception("DMLERR_POSTMSG_FAILED");
                case DMLERR_REENTRANCY:
                    throw new Exception("DMLERR_REENTRANCY");
                case DMLERR_SERVER_DIED:
                    throw new Exception("DMLERR_SERVER_DIED");
                case DMLERR_SYS_ERROR:
                    throw new Exception("DMLERR_SYS_ERROR");
                case DMLERR_UNADVACKTIMEOUT:
                    throw new Exception("DMLERR_UNADVACKTIMEOUT");
                case DMLERR_UNFOUND_QUEUE_ID:
                    throw new Exception("DMLERR_UNFOUND_QUEUE_ID");
            }
        }

        public void close()
        {
            // Conversation first, then the string handles, and DdeUninitialize last, since the
            // others need the instance id that it ends.
            DdeDisconnect(_hConversation);
            DdeFreeStringHandle(_id, _hszServerName);
            DdeFreeStringHandle(_id, _hszTopicName);

            DdeUninitialize(_id);
        }

        private DDE_ProcessMessage pfnCallback()
        {

            // Returns null, so DdeInitialize gets no callback delegate.
            return null;
        }
    }
}
