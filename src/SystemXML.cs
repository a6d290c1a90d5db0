/*
 * Holds the application's system settings, loaded from System.xml through Common.XMLRead when the
 * object is constructed and saved back through Common.XMLWrite by Write. If the read yields null,
 * the defaults of a new SystemParamater stay in place and bInitSystemFileFlag is set, so callers
 * can tell the file was not loaded. Paramater returns the live settings object, so its public
 * fields can be changed in place and then persisted with Write.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace NORDATRO
{
    public class SystemXML
    {
        private const string SYSTEM_XML = "System.xml";


        //Read 
        public SystemXML.SystemParamater Paramater
        {
            get { return _Paramater; }
        }
        private SystemParamater _Paramater = null;

        public bool bInitSystemFileFlag = false;

        public SystemXML()
        {
            // The default instance is created before the read, so Paramater is non-null even when
            // the file cannot be loaded.
            _Paramater = new SystemXML.SystemParamater();

            Object obj = Common.XMLRead( SYSTEM_XML, typeof( SystemXML.SystemParamater ) );
            if( obj != null )
            {
                _Paramater = (SystemXML.SystemParamater)obj;
            }
            else
            {
                // Set only on the failed-read path; nothing in this class clears it again,
                // including Write.
                bInitSystemFileFlag = true;
            }
        }

        public bool Write()
        {
            // Saves the current object, which is still the defaults if loading failed, under the
            // same file name the constructor read; Common.XMLWrite's result is returned unchanged.
            return Common.XMLWrite( SYSTEM_XML, _Paramater );
        }

        /// <summary>
        /// Field initializers supply the defaults used when no file is loaded: one connection,
        /// COM1, 57600, Modbus RTU, CommNo 1, "8 even", one stop bit, an empty password, and an
        /// empty EqNameList created by the parameterless constructor.
        /// </summary>
        [Serializable]
        public class SystemParamater
        {
            public int MaxConnect = 1;
            public string CommPort = "COM1";
            public string CommSpeed = "57600";
            public string CommProtocol = "Modbus RTU";
            public int CommNo = 1;
            public string CommDatabitParity = "8 even";
            public string CommStopbit = "1";
            public int ValueRead = 0;
            public bool AllPortCheck = true;
            public string Password = string.Empty;
            public bool SyncRunStart = false;
            public List<string> EqNameList = null;

            public SystemParamater()
            {
                EqNameList = new List<string>();
            }

            /// <summary>
            /// Takes explicit communication values; Password and SyncRunStart keep their
            /// initializer defaults and EqNameList starts empty.
            /// </summary>
            public SystemParamater( int nMaxConnections,
                                    string szCommPort,
                                    string szCommProtocol ,
                                    int szCommNo,
                                    string szCommSpeed, 
                                    string szCommDatabitParity,
                                    string szCommStopbit,
                                    int nSettingValueReading,
                                    bool nAllPortCheck )
            {
                MaxConnect = nMaxConnections;
                CommPort = szCommPort;
                CommProtocol = szCommProtocol;
                 CommNo = szCommNo;
                CommSpeed = szCommSpeed;
                CommDatabitParity = szCommDatabitParity;
                CommStopbit = szCommStopbit;
                ValueRead = nSettingValueReading;
                AllPortCheck = nAllPortCheck;
                EqNameList = new List<string>();
            }
        }
        
    }
}
