/*
 * Opens a file in Acrobat over DDE. open() creates the Acrobat COM object, registers a client-only
 * DDE instance and retries connecting to the acroview/control service until it answers. execute()
 * then sends a DocOpen command for each file. close() releases the conversation, both string
 * handles and the instance. The handles and instance id are kept in fields, so calls must go open,
 * then execute any number of times, then close.
 */
using System;
using System.Runtime.InteropServices;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// ACROBATのDDE機能でファイルを開くクラスです
    /// </summary>
    public class PdfDdeOpen
    {
        /// <summary>
        /// Callback signature handed to DdeInitialize; pfnCallback supplies the actual value.
        /// </summary>
        private delegate string DDE_ProcessMessage();

        private const string ACROBAT = "AcroExch.Document";
        /// <summary>
        /// DDE service and topic names; the connect loop waits until this pair accepts a
        /// conversation.
        /// </summary>
        private const string ACRO_DDESERVER = "acroview";
        private const string ACRO_DDETOPIC = "control";
        /// <summary>
        /// The connect loop stops once its step counter passes MAX_TIMEOUT. Each wait is longer
        /// than the last by STEP_SIZE.
        /// </summary>
        private const int MAX_TIMEOUT = 3000;
        private const int STEP_SIZE = 200;

        /// <summary>
        /// ACROBATのDDEコマンド：ファイルを開く
        /// </summary>
        private const string DDE_CMD_STRING_S = "[DocOpen(\"";
        /// <summary>
        /// Closes the DocOpen command; execute puts the file name between this and
        /// DDE_CMD_STRING_S.
        /// </summary>
        private const string DDE_CMD_STRING_E = "\")]";

        #region DLLで使う定数

        /// <summary>
        /// パラメータ定義
        /// </summary>
        private const UInt32 APPCMD_CLIENTONLY = 0x00000010;
        private const int XCLASS_FLAGS = 0x00004000;
        /// <summary>
        /// 0x0050 + 0x4000 = 0x4050, the execute transaction type passed to DdeClientTransaction.
        /// </summary>
        private const int XTYP_EXECUTE = 0x00000050 + XCLASS_FLAGS;

        /// <summary>
        /// エラーコード
        /// </summary>
        private const int DMLERR_NO_ERROR = 0;
        /// <summary>
        /// Error codes are numbered upward from 0x4000. execute maps each one to an exception
        /// carrying its name.
        /// </summary>
        private const int DMLERR_ADVACKTIMEOUT = 0x00004000;
        private const int DMLERR_BUSY = 0x00004001;
        private const int DMLERR_DATAACKTIMEOUT = 0x00004002;
        private const int DMLERR_DLL_NOT_INITIALIZED = 0x00004003;
        private const int DMLERR_DLL_USAGE = 0x00004004;
        private const int DMLERR_EXECACKTIMEOUT = 0x00004005;
        private const int DMLERR_INVALIDPARAMETER = 0x00004006;
        private const int DMLERR_LOW_MEMORY = 0x00004007;
        private const int DMLERR_MEMORY_ERROR = 0x00004008;
        private const int DMLERR_NOTPROCESSED = 0x00004009;
        private const int DMLERR_NO_CONV_ESTABLISHED = 0x0000400a;
        private const int DMLERR_POKEACKTIMEOUT = 0x0000400b;
        private const int DMLERR_POSTMSG_FAILED = 0x0000400c;
        private const int DMLERR_REENTRANCY = 0x0000400d;
        private const int DMLERR_SERVER_DIED = 0x0000400e;
        private const int DMLERR_SYS_ERROR = 0x0000400f;
        private const int DMLERR_UNADVACKTIMEOUT = 0x00004010;
        private const int DMLERR_UNFOUND_QUEUE_ID = 0x00004011;

        [DllImport(@"user32.dll", CharSet = CharSet.Unicode)]
        private static extern UInt32 DdeInitialize(ref UInt32 pidInst, DDE_ProcessMessage pfnCallback, UInt32 afCmd, UInt32 ulRes);

        [DllImport(@"user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeCreateStringHandle(UInt32 idInst, string psz, int iCodePage);

        [DllImport(@"user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeConnect(UInt32 idInst, IntPtr hszService, IntPtr hszTopic, IntPtr pCC);

        [DllImport(@"user32.dll", CharSet = CharSet.Unicode)]
        private static extern long DdeClientTransaction
        (
            byte[] pData, int cbData, IntPtr hConv, IntPtr hszItem, UInt32 wFmt,
            UInt32 wType, UInt32 dwTimeout, ref UInt32 pdwResult
        );

        [DllImport(@"user32.dll", CharSet = CharSet.Unicode)]
        private static extern UInt32 DdeGetLastError(UInt32 idInst);

        [DllImport(@"user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeDisconnect
        (
            IntPtr hConv
        );

        [DllImport(@"user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeFreeStringHandle
        (
            UInt32 idInst,
            IntPtr hsz
        );

        [DllImport(@"user32.dll", CharSet = CharSet.Unicode)]
        private static extern UInt32 DdeUninitialize(UInt32 idInst);

        #endregion

        /// <summary>
        /// Set by open() and used by execute() and close(); they stay zero until open() succeeds.
        /// </summary>
        private IntPtr _hszServerName = IntPtr.Zero;
        private IntPtr _hszTopicName = IntPtr.Zero;
        private IntPtr _hConversation = IntPtr.Zero;
        private UInt32 _id = 0;

        /// <summary>
        /// Holds the created COM object; only open() assigns it.
        /// </summary>
        private object _acrobat;

        /// <summary>
        /// ACROBATのDDE機能でファイルを開く
        /// </summary>
        public void open()
        {
            #region DDEシステムの初期化

            {
                // Creating the AcroExch.Document instance comes before any DDE call, so the
                // acroview server has a chance to be running when the connect loop starts.
                Type tp = Type.GetTypeFromProgID(ACROBAT);

                _acrobat = Activator.CreateInstance(tp);
            }
            {
                // _id is passed by ref and filled with the instance identifier that every later
                // DDE call uses. Any nonzero return aborts open().
                UInt32 ret = DdeInitialize(ref _id, pfnCallback(), APPCMD_CLIENTONLY, 0);

                if (ret != DMLERR_NO_ERROR)
                    throw new Exception("DdeInitialize Error!!");
            }

            _hszServerName = DdeCreateStringHandle(_id, ACRO_DDESERVER, 0);
            _hszTopicName = DdeCreateStringHandle(_id, ACRO_DDETOPIC, 0);

            // The counter i is advanced only by the Sleep argument. Connects happen at i = 0, 200,
            // …, 3200, which is 17 attempts. Because the test is i > 3000, one more wait of 3200
            // ms follows i = 3000.
            for (int i = 0; ; )
            {
                _hConversation = DdeConnect(_id, _hszServerName, _hszTopicName, IntPtr.Zero);

                if (_hConversation.ToInt32() != 0
                    || i > MAX_TIMEOUT)
                    break;

                // Sleeps of 200, 400, … 3200 ms add up to at most 27.2 s of waiting before the
                // loop gives up.
                System.Threading.Thread.Sleep(i += STEP_SIZE);
            }
            UInt32 err = DdeGetLastError(_id);
            // The last DDE error is only inspected when no conversation exists. Three known codes
            // get named exceptions; any other failure falls through to the generic throw below.
            switch (_hConversation.ToInt32() == 0 ? err : DMLERR_NO_ERROR)
            {
                case DMLERR_DLL_NOT_INITIALIZED:
                    throw new Exception("DMLERR_DLL_NOT_INITIALIZED");
                case DMLERR_INVALIDPARAMETER:
                    throw new Exception("DMLERR_INVALIDPARAMETER");
                case DMLERR_NO_CONV_ESTABLISHED:
                    throw new Exception("DMLERR_NO_CONV_ESTABLISHED");
            }
            if (_hConversation.ToInt32() == 0)
                throw new Exception("DdeConnect Error!!");

            #endregion
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        public void execute(string fileName)
        {
            UInt32 result = 0;
            // For example, C:\a.pdf becomes [DocOpen("C:\a.pdf")].
            string cmdString = DDE_CMD_STRING_S + fileName + DDE_CMD_STRING_E;

            // Encoding.Unicode produces UTF-16LE bytes. The byte count, not the character count,
            // is passed as cbData.
            byte[] sendData = System.Text.Encoding.Unicode.GetBytes(cmdString);
            
            // Format 1 is CF_TEXT, and the timeout is 30 s. The return value is ignored; failure
            // is detected only through DdeGetLastError below.
            DdeClientTransaction(sendData, sendData.Length, _hConversation, IntPtr.Zero,
                1, XTYP_EXECUTE, 30 * 1000, ref result);

            // Any code listed here throws an exception named after it. An unlisted value,
            // including DMLERR_NO_ERROR, returns normally.
            switch (DdeGetLastError(_id))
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

        /// <summary>
        /// DDE終了処理
        /// </summary>
        public void close()
        {
            #region DDEシステムの終了

            // Teardown reverses open(): first the conversation, then both string handles, then the
            // instance.
            DdeDisconnect(_hConversation);
            DdeFreeStringHandle(_id, _hszServerName);
            DdeFreeStringHandle(_id, _hszTopicName);

            // After this _id no longer names a live instance, so execute() needs a fresh open()
            // before it can run again.
            DdeUninitialize(_id);

            #endregion
        }

        /// <summary>
        /// Supplies the delegate that open() passes to DdeInitialize; it returns null, so no
        /// callback function is given.
        /// </summary>
        DDE_ProcessMessage pfnCallback()
        {
            return null;
        }
    }
}
