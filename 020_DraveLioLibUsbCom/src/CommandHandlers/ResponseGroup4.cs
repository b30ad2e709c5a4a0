/*
 * Handles data-group (group 4) responses: the constructor parses the received command string and,
 * by command id, checks the CRC of the payload between a 27-character header and the ETX
 * character, deserializes the JSON, and writes projects (.PRJ), charge configurations (.MES) or
 * measurement rows (.CSV) under the import directories. Each handled packet is recorded in the
 * inherited m_AlreadyReceivedCommandIds, so a repeated packet skips the file writes. The static
 * lists of projects and charge configurations are shared by all instances;
 * ExtractEEPROMDataAndSaveToImportDirectory later turns them into per-project directory trees.
 * MainDirectoryEEPROMImport and EEPROMDirectoryProjectConfig must be set before an instance is
 * constructed, since parsing runs inside the constructor.
 */
using System.Collections.Generic;
using System;
using System.IO;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.ComUSB;
using Ninject;
using System.Globalization;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Utilities;
using System.Linq;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    //DataCmd
    public class ResponseGroup4 : AResponse
    {

        /// <summary>
        /// Prefix for the per-project directories the 4.5 handler builds, followed by a two-digit
        /// project index, for example "PROJEC03". It is a public static field, so a change affects
        /// every later 4.5 response.
        /// </summary>
        public static string EEPROMPROJECTDIRECTORYNAME = "PROJEC";
        /// <summary>
        /// Command this response answers; it is cast to HydroCH17Command to mark it handled, and
        /// its ItemDescription is used in the 4.7 and 4.8 messages.
        /// </summary>
        IRecordCmd m_ActualCommand;

        /// <summary>
        /// Shared by every instance: filled by the 4.2 handler through AddJsonProject and read by
        /// ExtractEEPROMDataAndSaveToImportDirectory.
        /// </summary>
        public static List<JSONEEPROMProject> ListeOfJsonProjects { get; } = new List<JSONEEPROMProject>();

        /// <summary>
        /// Shared by every instance: filled by the 4.3 handler through AddJsonEEChargeConfig and
        /// matched to projects by pGUID during extraction.
        /// </summary>
        public static List<JsonEEPROMChargeConfig> ListeOfEEChargeConfigData { get; } = new List<JsonEEPROMChargeConfig>();

        CultureInfo m_DefaultCultureInfo = new CultureInfo("en");

        /// <summary>
        /// Root of the import tree: the 4.3 handler writes &lt;pGUID&gt;\CONF\&lt;GUID&gt;.MES
        /// under it, and the 4.5 handler writes PROJECnn\CSV\CHARGEnn.CSV under it.
        /// </summary>
        public static string MainDirectoryEEPROMImport { get; set; }
        /// <summary>
        /// Directory receiving one &lt;GUID&gt;.PRJ file per project from both the 4.2 handler and
        /// the extraction pass.
        /// </summary>
        public static string EEPROMDirectoryProjectConfig { get; set; }

        #region constructor and init
        /// <summary>
        /// Parsing happens here, so all file writes for a packet are done by the time the
        /// constructor returns.
        /// </summary>
        public ResponseGroup4(string receivedCmd, ReceivedCmdHandler devicecmd, IRecordCmd srecorCmd, string m_ImportCurrentDirectory, string m_ExportCurrentDirectory)
        {
            this.m_ImportCurrentDirectory = m_ImportCurrentDirectory;
            this.m_ExportCurrentDirectory = m_ExportCurrentDirectory;
            this.m_ReceivedCommandHandler = devicecmd;
            this.m_ActualCommand = srecorCmd;
            // Responses from other groups leave the ids, packet id, CRC and acknowledge unset, and
            // nothing is parsed.
            if (devicecmd.GroupCmdID == (int)EnGroupCmd.DataGroup)  //4
            {
                this.m_GroupCmdID = devicecmd.GroupCmdID;
                this.m_cmdId = devicecmd.CommandID;
                this.ReceivedCmd = receivedCmd;
                this.PacketId = devicecmd.PacketId;

                base.Crc32 = devicecmd.Crc32;
                base.ACKCmd = devicecmd.ACKCmd;
                ExtractResponseMessage(receivedCmd);
            }
        }

        #endregion


        #region publuc methods

        /// <summary>
        /// Duplicates, as judged by Contains on the project type, are not added; a console line is
        /// written instead.
        /// </summary>
        public static void AddJsonProject(JSONEEPROMProject jSONEEPROMProject) 
        {
            if(!ListeOfJsonProjects.Contains(jSONEEPROMProject)) 
            {
                ListeOfJsonProjects.Add(jSONEEPROMProject);
            } 
            else 
            {
                AppDataContext.WriteConsole("erere");
            }
        }

        /// <summary>
        /// Same rule as AddJsonProject: an item already contained is skipped with a console line.
        /// </summary>
        public static void AddJsonEEChargeConfig(JsonEEPROMChargeConfig jsonEEPROM)
        {
            if (!ListeOfEEChargeConfigData.Contains(jsonEEPROM))
            {
                ListeOfEEChargeConfigData.Add(jsonEEPROM);
            }
            else
            {
                AppDataContext.WriteConsole("erere");
            }
        }

        

        #endregion

        #region overriden methods of base class



        /// <summary>
        /// Commands 4.2, 4.3 and 4.5 go through retry wrappers. 4.7 and 4.8 only report status. Any
        /// other id in this group is ignored.
        /// </summary>
        protected override void ExtractResponseMessage(string strReceivedCmd)
        {
            switch (m_cmdId)
            {
                case (int)EnDataCommandTypes.DataGetActiveProject:  //4.2 JSON-struct
                    DecipherCommandWithRetries_4_2();
                    break;

                case (int)EnDataCommandTypes.DataGetActiveProjectSets: //4.3 JSON-struct
                    DecipherCommandChargeConfDataWithRetries_4_3();
                    break;

                case (int)EnDataCommandTypes.DataGetMeasurements: //4.5 New: measurement-data EEPROM or SRAM (4.5/4.6)
                    DecipherCommandWithRetries_CSVData_4_5();
                    break;

                case (int)EnDataCommandTypes.DataGetMeasurementsExportSuccess:    //4.7: Data successfully exported message from Device
                    this.DecipherCommand_4_7(strReceivedCmd);
                    break;

                case (int)EnDataCommandTypes.DataGetMeasurementsExportFailed:     //4.8: Data export failed message from Device
                    this.DecipherCommand_4_8(strReceivedCmd);
                    break;
                default:
                    break;
            }
        }

        #endregion




        #region methode

        /// <summary>
        /// Static, so it clears the ids for every instance; after this, a packet whose id was seen
        /// before is processed and its files written again.
        /// </summary>
        public static void ClearAllAlreadyReceivedCommandIds()
        {
            if (m_AlreadyReceivedCommandIds.Count > 0)
            {
                m_AlreadyReceivedCommandIds.Clear();
            }
        }

        /// <summary>
        /// Calls DecipherCommand_4_2 until it returns without throwing or five exceptions have been
        /// logged. A CRC mismatch returns normally, so it ends the loop without a retry.
        /// </summary>
        private void DecipherCommandWithRetries_4_2()
        {
            bool isDecipherRight = false;
            int maxRetries = 5;
            int j = 0;
            // The loop re-parses the same ReceivedCmd on each pass; no new data is read between
            // attempts.
            while (!isDecipherRight && j < maxRetries)
            {
                try
                {
                    this.DecipherCommand_4_2();                     //0504 i=1; repeat 5 times with i = 5
                    isDecipherRight = true;
                }
                catch (Exception ex)
                {
                    j++;
                    BrarerixLogger.LogBook.LogEntry("DecipherCommandWithRetries_4_2(1)", ex, "");
                }
            }
        }
        /// <summary>
        /// Handles 4.2: a JSON array of projects. Each project not yet seen for this packet is
        /// written to EEPROMDirectoryProjectConfig\&lt;GUID&gt;.PRJ (uppercased), and its logical
        /// path is reported to the command handler.
        /// </summary>
        private void DecipherCommand_4_2()
        {
            if (this.GroupCmdId != (int)EnGroupCmd.DataGroup || this.CmdId != (int)EnDataCommandTypes.DataGetActiveProject)
                return;

            // Payload runs from index 27 to just before ETX. For example, with ETX at index 100,
            // diff is 73 and characters 27 to 99 are taken. Without ETX, IndexOf gives -1, diff is
            // -28 and Substring throws, which the retry wrapper logs.
            int diff = this.ReceivedCmd.IndexOf(CommandProvider.ETXASCII.ToString()) - 27; //-HEAD.len
            string str = this.ReceivedCmd.Substring(27, diff);

            Crc32Calc crc32 = new Crc32Calc();
            UInt32 calculatedCrc32 = crc32.CalculateCrcCode(str);
            // A CRC mismatch marks the acknowledge as CRCError and the payload is not processed.
            if (calculatedCrc32 != Crc32)
            {
                base.ACKCmd = (int)eCommAcknowledgeTypes.CRCError;
                return;
            }

            // The CRC covers the untrimmed payload here, unlike in the 4.3 handler.
            var listOfProjects = SerializerUtils.DeserializeJsonData<List<JSONEEPROMProject>>(str);
            // Runs on every call, before the duplicate check, so a repeated packet adds its
            // projects to this list again.
            listOfProjects.ForEach(item => { CommandFactoryGroup4.ListOfExportedEEPROMProjects.Add(item); });


            RequestCmd newCmd = new RequestCmd();

            newCmd.GroupId = (byte)this.GroupCmdId;
            newCmd.PacketID = this.PacketId;
            newCmd.CommandId = this.CmdId;

            // newCmd carries group, packet and command id; when it is already recorded, no files
            // are written and no handled flag is set.
            if (!m_AlreadyReceivedCommandIds.Contains(newCmd))
            {
                foreach (var projectEEPromItem in listOfProjects)
                {
                    try
                    {
                        // A GUID containing any invalid file-name character, such as a directory
                        // separator, is skipped so the file stays inside the target directory.
                        if (!IsSinglePathSegment(projectEEPromItem.GUID))
                        {
                            continue;
                        }
                        // The whole path, root included, is uppercased before use.
                        String path = ResponseGroup4.EEPROMDirectoryProjectConfig + "\\" + projectEEPromItem.GUID + ".PRJ";
                        path = path.ToUpper();
                        CreateDirectoryFromFileNameAbsolut(path);

                        // The old file is deleted before WriteAllText.
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }

                        string strJson = SerializerUtils.JsonSerializer<JSONEEPROMProject>(projectEEPromItem);
                        File.WriteAllText(path, strJson);

                        //exportFilename: is it needed? maybe not (neither for the project nor for the charge)
                        string strPPath = "APP\\EEPROM\\CONF\\" + projectEEPromItem.GUID + ".PRJ";
                        newCmd.Description.Add(strPPath);


                        m_ReceivedCommandHandler?.SetReceivedMessage(strPPath);
                        (m_ActualCommand as HydroCH17Command)?.SetIsCommandCorrectlyHandled(true);
                    }
                    catch (Exception ex)
                    {
                        BrarerixLogger.LogBook.LogEntry("CREATING_PROJECT_eeprom(1)", ex, "");
                    }
                }

            }

            // Recorded after the loop, so a later packet with the same ids skips the file writes
            // above.
            AddReceivedCommandPacketId(newCmd); 

            // Runs even for a duplicate packet; AddJsonProject's Contains check decides whether
            // each item is stored.
            listOfProjects.ForEach(item => { AddJsonProject(item); });
         
        }

        // **** 4.3 start
        private void DecipherCommandChargeConfDataWithRetries_4_3()
        {
            // Retry wrapper for 4.3. The called method catches its own exceptions, so a failure
            // there is logged by that method and does not count as a retry here.
            bool isDecipherRight = false;
            int maxRetries = 5;
            int j = 0;
            while (!isDecipherRight && j < maxRetries)
            {
                try
                {
                    this.DecipherCommandChargeConfData_4_3();                     
                    isDecipherRight = true;
                }
                catch (Exception ex)
                {
                    j++;
                    BrarerixLogger.LogBook.LogEntry("DecipherCommandWithRetries_4_2(1)", ex, "");
                }
            }
        }
        /// <summary>
        /// Handles 4.3: a JSON array of charge configurations. Each one is stamped with the
        /// connected device's serial number and written to
        /// MainDirectoryEEPROMImport\&lt;pGUID&gt;\CONF\&lt;GUID&gt;.MES (uppercased). The array is
        /// stored in the static list once per packet id.
        /// </summary>
        private void DecipherCommandChargeConfData_4_3()
        {
            if (this.GroupCmdId != (int)EnGroupCmd.DataGroup || this.CmdId != (int)EnDataCommandTypes.DataGetActiveProjectSets) //040503
                return;
            try
            {
                int diff = this.ReceivedCmd.IndexOf(CommandProvider.ETXASCII.ToString()) - 27; //-HEAD.len
                string str = this.ReceivedCmd.Substring(27, diff);
                // Trimmed before the CRC, so surrounding whitespace is not part of the checked
                // payload.
                str = str.Trim();
                Crc32Calc crc32 = new Crc32Calc();
                UInt32 calculatedCrc32 = crc32.CalculateCrcCode(str);

                if (calculatedCrc32 != Crc32)
                {
                    base.ACKCmd = (int)eCommAcknowledgeTypes.CRCError;
                    return;
                }

                // A payload that does not end in "]" sets CRCError but does not return, so
                // deserialization is still attempted.
                if ((!str.EndsWith("]"))) //wrong closing QUOTE, overlapping data from slave to master
                {
                    base.ACKCmd = (int)eCommAcknowledgeTypes.CRCError;
                }

                List<JsonEEPROMChargeConfig> listOfEEChargeConfig = SerializerUtils.DeserializeJsonData<List<JsonEEPROMChargeConfig>>(str);

                // Without a connected device, devSerNum keeps the deserialized value.
                foreach (var configData in listOfEEChargeConfig)
                {
                    if (AppDataContext.MainViewModel?.CurrentConnectedDevice != null)
                    {
                        configData.devSerNum = AppDataContext.MainViewModel.CurrentConnectedDevice.DeviceSerialNumber;
                    }
                }

                RequestCmd newCmd = new RequestCmd();

                newCmd.GroupId = (byte)this.GroupCmdId;
                newCmd.PacketID = this.PacketId;
                newCmd.CommandId = this.CmdId;

                // Same duplicate rule as 4.2: files are written only for a packet not yet
                // recorded.
                if (!m_AlreadyReceivedCommandIds.Contains(newCmd))
                {
                    foreach (var configData in listOfEEChargeConfig)
                    {
                        if (!String.IsNullOrEmpty(configData.pGUID))
                        {
                            try
                            {
                                // ".." passes IsSinglePathSegment because dots are valid file-name
                                // characters, so it is rejected separately. Both GUIDs must be a
                                // single name, because pGUID becomes a directory and GUID a file
                                // name.
                                if (SerializerUtils.FilePathHasInvalidChars(configData.pGUID)
                                    || configData.pGUID.Trim() == ".."
                                    || !IsSinglePathSegment(configData.pGUID)
                                    || !IsSinglePathSegment(configData.GUID))
                                {
                                    continue;
                                }
                                // For example, pGUID "PROJEC03" and GUID "CHARGE07" give
                                // <root>\PROJEC03\CONF\CHARGE07.MES, the file the 4.5 handler
                                // reads for that project and charge index.
                                String path = System.IO.Path.Combine(MainDirectoryEEPROMImport, configData.pGUID, "CONF") + "\\" + configData.GUID + ".MES";
                                path = path.ToUpper();
                                if (File.Exists(path))
                                {
                                    File.Delete(path);
                                }

                                CreateDirectoryFromFileNameAbsolut(path);

                                string s = SerializerUtils.JsonSerializer<JsonEEPROMChargeConfig>(configData);  //versus: ToJsonString
                                File.WriteAllText(path, s);

                                //exportFilename: is it needed? maybe not (neither for the project nor for the charge)
                                string strPPath1 = "APP\\EEPROM\\" + configData.pGUID + "\\CONF\\" + configData.GUID + ".MES";
                                m_ReceivedCommandHandler?.SetReceivedMessage(strPPath1);
                                newCmd.Description.Add(strPPath1);
                                (m_ActualCommand as HydroCH17Command)?.SetIsCommandCorrectlyHandled(true);
                            }
                            catch (Exception ex)
                            {
                                BrarerixLogger.LogBook.LogEntry("parsing-EEPROM-CHARGE(1)", ex, "");
                            }
                        } 
                    }
                }

                //on first try it is "0"
                if(m_AlreadyReceivedCommandIds.Count == 0)
                {
                    // Both branches add the packet and its configurations. The first covers an
                    // empty id list; the second covers a packet not yet seen.
                    AddReceivedCommandPacketId(newCmd); //if it is already in list it does not do anything
                    listOfEEChargeConfig.ForEach(item => { AddJsonEEChargeConfig(item); });

                } else if(!m_AlreadyReceivedCommandIds.Contains(newCmd))
                {
                    AddReceivedCommandPacketId(newCmd); //if it is already in list it does not do anything
                    listOfEEChargeConfig.ForEach(item => { AddJsonEEChargeConfig(item); });

                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("DecipherCommand(505DAS)", ex, "");
            }

        }
        // **** 4.3 end


        private void DecipherCommandWithRetries_CSVData_4_5()
        {
            // Retry wrapper for 4.5 measurements. It stops after the first call that returns
            // without throwing.
            bool isDecipherRight = false;
            int maxRetries = 5;
            int j = 0;
            while (!isDecipherRight && j < maxRetries)
            {
                try
                {
                    DecipherCommand_CSVData_4_5();
                    isDecipherRight = true;
                    
                }
                catch (Exception ex)
                {
                    j++;
                    BrarerixLogger.LogBook.LogEntry("DecipherCommandWithRetries_CSVData_4_5(1)", ex, "");
                }
            }
        }

        /// <summary>
        /// Exceptions from the 4.5 handler are logged here and not rethrown, so the retry loop
        /// above sees a normal return.
        /// </summary>
        private void DecipherCommand_CSVData_4_5()                   //4.5 / 4.6
        {

            try
            {
                OnDecipherCommand_CSVData_4_5();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("DecipherCommand_CSVData_4_5(1)", ex,"");
            }

        }

        /// <summary>
        /// Handles 4.5/4.6 measurement data. It resolves the CSV file from the project and charge
        /// indices, seeds a new CSV with the charge's .MES JSON, then appends one
        /// semicolon-separated row per measurement. Left and right values are scaled per material
        /// id by UpdateValueIfPressureValue.
        /// </summary>
        private void OnDecipherCommand_CSVData_4_5()                   //4.5 / 4.6
        {
            if(m_DefaultCultureInfo == null)
            {
                m_DefaultCultureInfo = new CultureInfo("en");
            }

            // The culture check above runs before this filter, so it runs even for commands this
            // method ignores.
            if (this.GroupCmdId != (int)EnGroupCmd.DataGroup || this.CmdId != (int)EnDataCommandTypes.DataGetMeasurements) //4.5
                return;

            // Same header and ETX slicing as 4.2, with an untrimmed payload for the CRC.
            int diff = this.ReceivedCmd.IndexOf(CommandProvider.ETXASCII.ToString()) - 27; //-HEAD.len
            string str = this.ReceivedCmd.Substring(27, diff);
            Crc32Calc crc32 = new Crc32Calc();
            UInt32 calculatedCrc32 = crc32.CalculateCrcCode(str);
            if (calculatedCrc32 != Crc32)
            {
                base.ACKCmd = (int)eCommAcknowledgeTypes.CRCError;
                return;
            }

            MetaEEPromCSVData mdata = SerializerUtils.DeserializeJsonData<MetaEEPromCSVData>(str);


            RequestCmd newCmd = new RequestCmd();

            newCmd.GroupId = (byte)this.GroupCmdId;
            newCmd.PacketID = this.PacketId;
            newCmd.CommandId = this.CmdId;

            // mdata is dereferenced here, before the null check further down, so a null
            // deserialization result throws at this point.
            int prIndex = mdata.chargeguid.prIdx;
            int cIndex = mdata.chargeguid.cIdx;
            string rootDir = ResponseGroup4.MainDirectoryEEPROMImport;

            //new .. prIdx,cIdx
            string realProject = EEPROMPROJECTDIRECTORYNAME + prIndex.ToString("00");
            // For example, prIdx 3 and cIdx 7 give <root>\PROJEC03\CSV\CHARGE07.CSV, with the full
            // path uppercased.
            string eepromPath = System.IO.Path.Combine(rootDir, realProject, "CSV");
            string eepromBasename = "CHARGE" + cIndex.ToString("00");
            string realpath_with_filename = eepromPath + "\\" + eepromBasename + ".CSV";
            realpath_with_filename = realpath_with_filename.ToUpper();

            // Holds the charge configuration JSON plus a newline, or stays empty when no .MES file
            // exists.
            String conf = "";
            
            String strPPath1 = "APP\\EEPROM\\" + realProject + "\\CSV\\" + eepromBasename + ".CSV";
            m_ReceivedCommandHandler?.SetReceivedMessage(strPPath1);

            newCmd.Description.Add(strPPath1);

            // The logical path is reported before this check, so a duplicate packet still reports
            // it but appends no rows.
            if (!m_AlreadyReceivedCommandIds.Contains(newCmd))
            {
                CreateDirectoryFromFileNameAbsolut(realpath_with_filename);

                // A new CSV starts with the .MES JSON as its first content, or is empty when no
                // configuration file exists.
                if (!File.Exists(realpath_with_filename))
                {
                    String Directory1 = System.IO.Path.Combine(MainDirectoryEEPROMImport, realProject, "CONF");
                    Directory1 = Directory1 + "\\" + eepromBasename + ".MES"; //"CHARGE00.MES";
                    if (File.Exists(Directory1))
                    {
                        conf = File.ReadAllText(Directory1) + "\n";
                    }
                    File.WriteAllText(realpath_with_filename, conf);
                }

                //need to read the matIdx0-3, k0-3 from the charge.mes-file,
                //we need to read the charge.mes file
                if (File.Exists(realpath_with_filename))
                {
                    // The .MES file is read again here, so conf is also filled when the CSV
                    // already existed from an earlier packet.
                    String Directory = System.IO.Path.Combine(MainDirectoryEEPROMImport, realProject, "CONF");
                    Directory = Directory + "\\" + eepromBasename + ".MES"; //"CHARGE00.MES";

                    if (File.Exists(Directory))
                    {
                        conf = File.ReadAllText(Directory) + "\n";
                    }
                }

                //format of csv
                //”06.05.2013_14:44:48;    551.0;     -70.0;    9.99e9;     0.0; -9.99e9;   9.999e9; --?--;  4.899e9;   2.018e9;	5.099e9;   3.099e9;	3.115e9;  --?--”
                JsonEEPROMChargeConfig jsonConfig = new JsonEEPROMChargeConfig();    
                // -32768 is the invalid-value marker that UpdateValueIfPressureValue passes
                // through unchanged; these material ids stand when no .MES file is found.
                jsonConfig.matIDL0 = -32768;
                jsonConfig.matIDL1 = -32768;
                jsonConfig.matIDL2 = -32768;
                jsonConfig.matIDL3 = -32768;
                jsonConfig.matIDR0 = -32768;
                jsonConfig.matIDR1 = -32768;
                jsonConfig.matIDR2 = -32768;
                jsonConfig.matIDR3 = -32768;

                // When a configuration was read, it replaces the defaults above, including valNumL
                // and valNumR, which set how many values each row gets.
                if (!String.IsNullOrEmpty(conf))
                {
                    jsonConfig = SerializerUtils.DeserializeJsonData<JsonEEPROMChargeConfig>(conf);
                }

                if (!File.Exists(realpath_with_filename))
                {
                    File.Create(realpath_with_filename);
                }

                // Null datalist or null mdata writes nothing and leaves the command's handled flag
                // unset.
                if (mdata != null)
                {
                    if (mdata.datalist != null)
                    {
                        List<string> filehandlerstrings = new List<string>();

                        foreach (var measureData in mdata.datalist)
                        {
                            int idl0 = measureData.idL0;
                            int idl1 = measureData.idL1;
                            int idl2 = measureData.idL2;
                            int idl3 = measureData.idL3;
                            int idr0 = measureData.idR0;
                            int idr1 = measureData.idR1;
                            int idr2 = measureData.idR2;
                            int idr3 = measureData.idR3;
                            string strL0 = idl0.ToString();
                            string strL1 = idl1.ToString();
                            string strL2 = idl2.ToString();
                            string strL3 = idl3.ToString();
                            string strR0 = idr0.ToString();
                            string strR1 = idr1.ToString();
                            string strR2 = idr2.ToString();
                            string strR3 = idr3.ToString();
                            // The eight ids are joined with '#' and split again, giving an
                            // eight-slot array: slots 0 to 3 are left values and slots 4 to 7 are
                            // right values.
                            string str1 = strL0 + '#' + strL1 + '#' + strL2 + '#' + strL3 + '#' + strR0 + '#' + strR1 + '#' + strR2 + '#' + strR3;
                            string[] strArr = str1.Split('#');
                            string strL = "";

                            //valuenum left
                            for (int i = 0; i < jsonConfig.valNumL; i++)
                            {
                                try
                                {
                                    // Only the first four left slots get material-based scaling.
                                    // An index past slot 7 throws; the exception is logged and
                                    // that value is left out of the row.
                                    string strValue = strArr[i];
                                    float value = float.NaN;
                                    bool res = float.TryParse(strValue, out value);
                                    // A failed parse skips scaling, and the unscaled result is
                                    // appended; a parse always succeeds on the integer strings
                                    // built above.
                                    if (i == 0 && res)
                                    {
                                        value = UpdateValueIfPressureValue(jsonConfig.matIDL0, value);
                                    }
                                    else if (i == 1 && res)
                                    {
                                        value = UpdateValueIfPressureValue(jsonConfig.matIDL1, value);
                                    }
                                    else if (i == 2 && res)
                                    {
                                        value = UpdateValueIfPressureValue(jsonConfig.matIDL2, value);
                                    }
                                    else if (i == 3 && res)
                                    {
                                        value = UpdateValueIfPressureValue(jsonConfig.matIDL3, value);
                                    }

                                    // value.ToString uses the current culture, so the decimal
                                    // separator in the CSV depends on the machine settings.
                                    strL = strL + ";" + value.ToString();
                                }
                                catch (Exception ex)
                                {
                                    BrarerixLogger.LogBook.LogEntry("jsonConfig.valNumLeft(1)", ex, "");
                                }
                            }

                            //valuenum right
                            string strR = "";
                            // An index of 4 or more reaches past slot 7 and throws; the exception
                            // is logged and that value is left out of the row.
                            for (int i = 0; i < jsonConfig.valNumR; i++)
                            {
                                try
                                {
                                    // Right values are idR0 to idR3, in slots 4 to 7.
                                    string strValue = strArr[i + 4];
                                    float value = float.NaN;
                                    bool res = float.TryParse(strValue, out value);

                                    if (i == 0 && res)
                                    {
                                        value = UpdateValueIfPressureValue(jsonConfig.matIDR0, value);
                                    }
                                    else if (i == 1 && res)
                                    {
                                        value = UpdateValueIfPressureValue(jsonConfig.matIDR1, value);
                                    }
                                    else if (i == 2 && res)
                                    {
                                        value = UpdateValueIfPressureValue(jsonConfig.matIDR2, value);
                                    }
                                    else if (i == 3 && res)
                                    {
                                        value = UpdateValueIfPressureValue(jsonConfig.matIDR3, value);
                                    }

                                    strR = strR + ";" + value.ToString();
                                }
                                catch (Exception ex)
                                {
                                    BrarerixLogger.LogBook.LogEntry("jsonConfig.valNumRight(1)", ex, "");
                                }

                            }

                            // For example, valNumL 2, valNumR 1, ids 551, -70 and 31 with
                            // non-pressure materials give "<datetime>;55.1;-7;--?--;3.1;--?--".
                            string fileString = measureData.datetime + strL + ";--?--" + strR + ";--?--";
                            filehandlerstrings.Add(fileString);
                        }

                        // Rows are appended in one call after all are built, and only a non-empty
                        // batch marks the command as handled.
                        if (filehandlerstrings.Count > 0)
                        {
                            File.AppendAllLines(realpath_with_filename, filehandlerstrings);
                            filehandlerstrings.Clear();
                            (m_ActualCommand as HydroCH17Command)?.SetIsCommandCorrectlyHandled(true);
                        }
                        else
                        {
                            Console.WriteLine("No Measurement Data received!");
                        }

                    }
                    else
                    {
                        Console.WriteLine("No Measurement Data received!");
                    }
                }
                else
                {
                    Console.WriteLine("No Measurement Data received!");

                }
            }
            // The packet is recorded even when the duplicate branch was skipped, so a later copy
            // of it writes nothing.
            AddReceivedCommandPacketId(newCmd); //4.5
        }

        /// <summary>
        /// Handles 4.7, the device's report that the export succeeded. It marks the command
        /// handled, shows a formatted message with the device serial number in the status bar, and
        /// logs it as an Error004 entry.
        /// </summary>
        private void DecipherCommand_4_7(string strReceivedCmd)
        {
            try
            {
                // The format is expected to take the serial number as argument {0}; with no
                // connected device, null is passed.
                string strFormat = Resources.TextDataExported;
                string strMessage = m_ActualCommand?.ItemDescription +     " " +     string.Format(strFormat, AppDataContext.MainViewModel?.CurrentConnectedDevice?.DeviceSerialNumber);

                //set the message status, 
                (m_ActualCommand as HydroCH17Command)?.SetIsCommandCorrectlyHandled(true);

                ////Received Data transfer successfull.
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    // MainViewModel is updated through BeginInvoke when called from a background
                    // thread, so the status bar is changed on the UI thread. The log entry runs
                    // there too.
                    AppDataContext.BeginInvoke(new Action(() =>
                    {
                        AppDataContext.MainViewModel.TextStatusBarMessage = strMessage;
                        UsbCommLogErrorRecorder.Add(EnErrorCode.Error004, m_ActualCommand?.ItemDescription ?? "", strMessage);
                    }));

                }
                else
                {
                    AppDataContext.MainViewModel.TextStatusBarMessage = strMessage;
                    UsbCommLogErrorRecorder.Add(EnErrorCode.Error004, m_ActualCommand?.ItemDescription ?? "", strMessage);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("DecipherCommand_4_7(1)", ex, "");
            }
        }



        /// <summary>
        /// Handles 4.8, an export failure: it only writes a console line and, unlike 4.7, does not
        /// mark the command as handled.
        /// </summary>
        private void DecipherCommand_4_8(string strReceivedCmd)
        {
            HydroCH17Command x = m_ActualCommand as HydroCH17Command;
            Console.WriteLine("Command 4.8 received" + ((x == null) ? null : x.ItemDescription));
        }

        /// <summary>
        /// Converts a raw integer reading by material id: pressure, air-velocity and material 1
        /// values are kept as they are, and any other valid value is divided by 10. For example,
        /// 235 becomes 23.5, and -32768 is returned unchanged in all cases.
        /// </summary>
        public static float UpdateValueIfPressureValue(int materialId, float value)
        {
            // -32768 marks an invalid or missing reading and is never scaled.
            bool isValidValue = (value != -32768f); 

            if (AppDataContext.IsPressureSensor(materialId) && isValidValue) //different for 0105B and Hydro
            {
                return value;
            }
            else if (AppDataContext.IsAirVelocitySensor(materialId) && isValidValue)
            {
                return value;
            }
            else if (materialId == 1 && isValidValue)
            {
                return value;
            }
            else if (isValidValue)
            {
                //save/keep all other sensor values degC, mbar, ...
                return (value / 10.0f); //save the original value with low precision
            }

            // Reached only for the -32768 marker.
            return value;
        }

        //can be done in corutine, we don't need a STA-Thread
        public static void ExtractEEPROMDataAndSaveToImportDirectory()
        {
            // Any exception from the helper, including one from the shared lists changing during
            // iteration, is logged and swallowed.
            try
            {
                ExtractEEPROMDataAndSaveToImportDirectoryHelperFcn();
            } catch(Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ExtractEEPROMDataAndSaveToImportDirectory(1)", ex,"");
            }

        }

        /// <summary>
        /// Creates the import root and project-config directories, then, for each project in
        /// ListeOfJsonProjects, writes &lt;GUID&gt;.PRJ, creates &lt;root&gt;\&lt;GUID&gt;, and
        /// fills it with CONF\*.MES files and an empty CSV directory. Unlike the 4.2 and 4.3
        /// handlers, these paths are not uppercased.
        /// </summary>
        private static void ExtractEEPROMDataAndSaveToImportDirectoryHelperFcn()
        {
            // When the root is unset, no directories are created here, and the paths below are
            // built from null or empty strings.
            if (!String.IsNullOrEmpty(ResponseGroup4.MainDirectoryEEPROMImport))
            {
                if (!Directory.Exists(ResponseGroup4.MainDirectoryEEPROMImport))
                {
                    AppDataContext.CreateDirectory(ResponseGroup4.MainDirectoryEEPROMImport);
                }

                if (!Directory.Exists(ResponseGroup4.EEPROMDirectoryProjectConfig))
                {
                    AppDataContext.CreateDirectory(ResponseGroup4.EEPROMDirectoryProjectConfig);
                }
            }
            
            foreach (var projectEEPromItem in ResponseGroup4.ListeOfJsonProjects)
            {
                if (!IsSinglePathSegment(projectEEPromItem.GUID))
                {
                    continue;
                }
                // The placeholder text is replaced with the current local time in current-culture
                // format before serialization.
                if (projectEEPromItem.creationDate == "no creation date")
                {
                    projectEEPromItem.creationDate = DateTime.Now.ToString();
                }
                // Written with ToJsonString, while the 4.2 handler uses JsonSerializer, so the two
                // .PRJ writes may differ in format.
                string jsonString = SerializerUtils.ToJsonString(projectEEPromItem);

                //use here not path but filename
                string cleanedprojectnameValid = projectEEPromItem.GUID + ".PRJ";

                string cleanedNameWithPath = EEPROMDirectoryProjectConfig + "\\" + cleanedprojectnameValid;


                CreateDirectoryFromFileNameAbsolut(cleanedNameWithPath);
                File.WriteAllText(cleanedNameWithPath, jsonString);


                // Name without ".PRJ" is the project GUID, which becomes the project's directory
                // under the import root.
                string tmpFileName = Path.GetFileNameWithoutExtension(cleanedNameWithPath);
                tmpFileName = Path.Combine(MainDirectoryEEPROMImport, tmpFileName);

                if (!Directory.Exists(tmpFileName))
                {
                    AppDataContext.CreateDirectory(tmpFileName);
                }

                CreateProjectSubDirectories(tmpFileName, projectEEPromItem);
            }
        }

        /// <summary>
        /// CONF is filled before CSV is created; both live in the project directory named after the
        /// GUID.
        /// </summary>
        private static void CreateProjectSubDirectories(string projectDir, JSONEEPROMProject projectEEPromItem)
        {
            ExtractChargeRelatedConfigurationData(projectDir, projectEEPromItem);

            // Only the empty CSV directory is created here; CSV rows come from the 4.5 handler.
            String tmp3 = Path.Combine(projectDir, "CSV");

            if (!Directory.Exists(tmp3))
            {
                AppDataContext.CreateDirectory(tmp3);
            }
        }
        ///4.3 JSON-STUCT METHODS START
        //create directories for each Charge Data
        //Extract charge data from 4.3-Message
        private static void ExtractChargeRelatedConfigurationData(string projectDir, JSONEEPROMProject projectEEPromItem)
        {
            // Errors stop the remaining charges of this project but not the other projects; they
            // are logged.
            try
            {
                
                String configDirectory = Path.Combine(projectDir, "CONF");

                if (!Directory.Exists(configDirectory))
                {
                    AppDataContext.CreateDirectory(configDirectory);
                }
 
                // Charges are matched to the project by exact, case-sensitive pGUID equality.
                // ToList snapshots the matches before files are written.
                foreach (var elemCharge in ListeOfEEChargeConfigData.Where(elemCharge => elemCharge.pGUID == projectEEPromItem.GUID).ToList())
                {
                    if (!IsSinglePathSegment(elemCharge.GUID))
                    {
                        continue;
                    }
                    string jsonString = SerializerUtils.ToJsonString<JsonEEPROMChargeConfig>(elemCharge);
                    string configBasenameJSONs = elemCharge.GUID + ".MES";
                    string configPath = configDirectory + "\\" + configBasenameJSONs;
                    CreateDirectoryFromFileNameAbsolut(configPath);
                    File.WriteAllText(configPath, jsonString);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ExtractChargeRelatedConfigurationData(1)", ex, "");
            }
        }

        /// <summary>
        /// A null name is accepted. Otherwise a name passes only when it has no character from
        /// GetInvalidFileNameChars, which include the directory separators, so it cannot add a path
        /// level.
        /// </summary>
        private static bool IsSinglePathSegment(string name)
        {
            return name == null || name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Creates the parent directory of an absolute file path when it is missing; a null or
        /// empty path is ignored.
        /// </summary>
        private static void CreateDirectoryFromFileNameAbsolut(string filenameAbsolut)
        {
            if (String.IsNullOrEmpty(filenameAbsolut))
            {
                return;
            }

            // For a path with no directory part, GetDirectoryName gives null or empty, and
            // Directory.Exists returns false for it.
            string dirPath = Path.GetDirectoryName(filenameAbsolut);
            if (!Directory.Exists(dirPath))
            {
                // Only a directory that has to be created is uppercased, so an existing directory
                // keeps its case.
                dirPath = dirPath.ToUpper();
                AppDataContext.CreateDirectory(dirPath);
            }
        }

        #endregion
        /// <summary>
        /// True for 4.2, 4.3 and 4.5 in the data group. It is false for 4.7 and 4.8, even though
        /// ExtractResponseMessage handles those ids too.
        /// </summary>
        internal static bool IsValidCommandGroup(ReceivedCmdHandler cmdReceived)
        {
            bool isValidCommand = false;

            if ((cmdReceived.GroupCmdID == (int)EnGroupCmd.DataGroup && cmdReceived.CommandID == (int)EnDataCommandTypes.DataGetActiveProject)
                || (cmdReceived.GroupCmdID == (int)EnGroupCmd.DataGroup && cmdReceived.CommandID == (int)EnDataCommandTypes.DataGetActiveProjectSets)
            || (cmdReceived.GroupCmdID == (int)EnGroupCmd.DataGroup && cmdReceived.CommandID == (int)EnDataCommandTypes.DataGetMeasurements))//1803  040201 4.2(command 1803), 4.3(command 1803) included
            {
                isValidCommand = true;
            }

            return isValidCommand;
        }

    }
}
