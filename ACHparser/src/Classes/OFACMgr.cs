/*
 * Screens one field value against a sanctions list read from OFACList.xml and returns the best
 * fuzzy match above a configured score. The list is parsed once into SDNEntry objects and cached
 * in a static property. A scan splits it into about ten chunks, runs each chunk through the same
 * scoring loop in parallel, and gathers each chunk's winner in a shared static list. Every chunk
 * worker appends its best match if it clears the threshold and then a null marker, and the caller
 * waits until the markers account for every chunk before choosing the highest score. A second
 * overload queues a caller-supplied chunk on the thread pool and feeds the same shared list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.XPath;

namespace ACHparser.Classes
{
    public class OFACMgr
    {
        #region Global Properties
        /// <summary>
        /// Backing cache for SDNList; null means not yet loaded, so setting it back to null makes
        /// the next read parse the XML file again.
        /// </summary>
        public static List<SDNEntry> _SDNList = null;
        public static List<SDNEntry> SDNList
        {
            get
            {
                // The file is parsed on the first read only; later reads, including every Count
                // and GetRange call during a scan, share that one list.
                if (_SDNList == null) _SDNList = LoadSDNList();
                return _SDNList;
            }
        }
        #endregion

        #region Public Methods
        //Called from wizard when a field is to be scanned against OFAC:
        public static ScanResult PerformOfacScan(string value, FieldInfo fInfo)
        {
            // Both shared fields are reset here, so only one scan may run at a time: a second call
            // would clear the results list that the first one is still waiting on.
            PROCESSCOUNT = 0;
            threadResults.Clear();
            Stack<List<SDNEntry>> ranges = new Stack<List<SDNEntry>>();
            // The chunk size rounds up so that ten chunks cover the list, e.g. 95 entries give a
            // size of 10.
            int rangeSize = (int)Math.Ceiling((double)SDNList.Count / 10);//10 = number of ranges we use for scanning. should make this a config option

            //Create Chunks/Ranges:
            int index = 0;
            // For 95 entries with size 10, the loop pushes chunks starting at 0, 10 … 80 (nine
            // chunks) and stops at index 90 because 100 is not below 95, so the last push takes
            // the remaining 5. With 100 entries the last chunk holds a full 10. With an empty list
            // the size is 0, the loop is skipped and one empty chunk is pushed.
            while ((index + rangeSize) < SDNList.Count)
            {
                PROCESSCOUNT++;
                ranges.Push(SDNList.GetRange(index, rangeSize));
                index += rangeSize;
            }
            ranges.Push(SDNList.GetRange(index, SDNList.Count - index));
            // After this line PROCESSCOUNT equals the number of chunks pushed, which is how many
            // null markers the wait loop below expects.
            PROCESSCOUNT++;//This one is for the Exclusion

            // runner reads "out", "info" and "value" back from this bag; "result" is stored too,
            // but runner writes to the static threadResults directly.
            Velvotec.ParallelFramework.PropertybagState _state = new Velvotec.ParallelFramework.PropertybagState();
            _state.setProperty("result", threadResults);
            _state.setProperty("out", Console.Out);
            _state.setProperty("info", fInfo);
            _state.setProperty("value", value);
            try
            {
                // Each chunk on the stack reaches runner as its item, and callback writes its line
                // through the same writer held in the bag.
                Velvotec.ParallelFramework.ParallelDispatcher.dispatch(ranges, _state, new Velvotec.ParallelFramework.ParallelTask.TaskItemRunnerDelegate(runner), new Velvotec.ParallelFramework.ParallelTask.TaskCallbackDelegate(callback));
            }
            catch (Velvotec.ParallelFramework.TaskFailedToRunException)
            {
                Console.WriteLine("Task failed to start.");
                // The chunks left unstarted send no markers, so the scan fails here, once the
                // started ones are done and can no longer add to the next scan's results.
                Velvotec.ParallelFramework.ParallelTaskManager.blockWhileTasksRunning();
                throw;
            }

            Console.WriteLine("Waiting for tasks to finish.");
            Velvotec.ParallelFramework.ParallelTaskManager.blockWhileTasksRunning();
            Console.WriteLine("Main is finished.");
            // After the framework reports no running tasks, this still polls once a second until
            // the list holds at least PROCESSCOUNT entries. Each worker adds one null marker plus
            // at most one result, so the count reaches the chunk count once every chunk has run.
            while (threadResults.Count < PROCESSCOUNT)
            {
                Thread.Sleep(1000);
            }
            // Selection starts from a fresh ScanResult and keeps only strictly higher scores, so
            // among equal scores the one added to the list first wins; null markers are skipped.
            ScanResult result = new ScanResult();
            foreach (ScanResult r in threadResults)
            {
                if (r != null)
                {
                    if (r.score > result.score)
                        result = r;
                }
            }
            // A zero score means no chunk reported a match above the threshold, and the caller
            // receives null.
            if (result.score == 0)
                return null;
            return result;
        }

        /// <summary>
        /// Shared by every worker; each append locks on the list itself because chunks run on
        /// different threads.
        /// </summary>
        static List<ScanResult> threadResults = new List<ScanResult>();
        /// <summary>
        /// Number of chunk markers the current scan waits for.
        /// </summary>
        static int PROCESSCOUNT = 0;

        private static void runner(Velvotec.ParallelFramework.ParallelState _state, object _item)
        {
            Velvotec.ParallelFramework.PropertybagState bag = (Velvotec.ParallelFramework.PropertybagState)_state;
            System.IO.TextWriter _out = (System.IO.TextWriter)bag.getProperty("out");
            
            List<SDNEntry> range = (List<SDNEntry>)_item;
            FieldInfo fInfo = (FieldInfo)bag.getProperty("info");
            string value = bag.getProperty("value").ToString();
            
            decimal highScore = 0;
            string foundField = "";
            string foundValue = "";
            // foundSDN starts as an empty entry and is replaced only when a score beats the
            // current best, so with the strict comparison the first entry to reach the top score
            // within the chunk is kept.
            SDNEntry foundSDN = new SDNEntry();

            foreach (SDNEntry sdn in range)
            {
                // The branch is picked by the field's name, tested in this order: a field such as
                // "BeneficiaryName" compares name, aliases and vessel owners, "Address1" compares
                // addresses, "IDNumber" compares ID numbers, and any other field uses the name
                // group again. Because "name" is tested first, a field whose name contains both
                // "Name" and "Address" takes the name branch. The test does not depend on sdn, so
                // every entry of the chunk takes the same branch.
                if (fInfo.name.Trim().IndexOf("name") >= 0 || fInfo.name.Trim().IndexOf("Name") >= 0)
                {
                    MatchsMaker mm = new MatchsMaker(value, sdn.name);
                    if (mm.Score > highScore)
                    {
                        highScore = mm.Score;
                        foundField = "Name";
                        foundValue = sdn.name;
                        foundSDN = sdn;
                    }
                    // Aliases in this branch must also score above 0.95 (95/100m), unlike the
                    // primary name and vessel owners here and unlike aliases in the fallback
                    // branch.
                    foreach (string alias in sdn.akaList)
                    {
                        mm = new MatchsMaker(value, alias);
                        //5% threashold for aliases:
                        if (mm.Score > highScore && mm.Score > 95 / 100m)
                        {
                            highScore = mm.Score;
                            foundField = "AKA List";
                            foundValue = alias;
                            foundSDN = sdn;
                        }
                    }
                    foreach (string vesInfo in sdn.vesselInfo)
                    {
                        mm = new MatchsMaker(value, vesInfo);
                        if (mm.Score > highScore)
                        {
                            highScore = mm.Score;
                            foundField = "Vessel Info";
                            foundValue = vesInfo;
                            foundSDN = sdn;
                        }
                    }
                    continue;
                }
                else if (fInfo.name.Trim().IndexOf("address") >= 0 || fInfo.name.Trim().IndexOf("Address") >= 0)
                {
                    foreach (string address in sdn.addresses)
                    {
                        MatchsMaker mm = new MatchsMaker(value, address);
                        if (mm.Score > highScore)
                        {
                            highScore = mm.Score;
                            foundField = "address";
                            foundValue = address;
                            foundSDN = sdn;
                        }
                    }
                    continue;
                }
                else if (fInfo.name.Trim().IndexOf("ID") >= 0 || fInfo.name.Trim().IndexOf("Identification") >= 0)
                {
                    foreach (string id in sdn.idNumbers)
                    {
                        MatchsMaker mm = new MatchsMaker(value, id);
                        if (mm.Score > highScore)
                        {
                            highScore = mm.Score;
                            foundField = "ID";
                            foundValue = id;
                            foundSDN = sdn;
                        }
                    }
                    continue;
                }
                else
                {
                    /*Spaghetti code, redundant, I know...*/
                    MatchsMaker mm = new MatchsMaker(value, sdn.name);
                    if (mm.Score > highScore)
                    {
                        highScore = mm.Score;
                        foundField = "Name";
                        foundValue = sdn.name;
                        foundSDN = sdn;
                    }
                    foreach (string alias in sdn.akaList)
                    {
                        mm = new MatchsMaker(value, alias);
                        if (mm.Score > highScore)
                        {
                            highScore = mm.Score;
                            foundField = "AKA List";
                            foundValue = alias;
                            foundSDN = sdn;
                        }
                    }
                    foreach (string vesInfo in sdn.vesselInfo)
                    {
                        mm = new MatchsMaker(value, vesInfo);
                        if (mm.Score > highScore)
                        {
                            highScore = mm.Score;
                            foundField = "Vessel Info";
                            foundValue = vesInfo;
                            foundSDN = sdn;
                        }
                    }
                    continue;
                }
            }
            // The chunk's best is reported only if it beats the configured setting divided by 100.
            if (highScore > 0 && highScore > ACHparser.Properties.Settings.Default.OfacScoreThreashold / 100)
            {
                ScanResult result = new ScanResult();
                result.matchingEntry = foundSDN;
                result.matchField = foundField;
                result.matchValue = foundValue;
                result.score = highScore;
                lock (threadResults)
                {
                    threadResults.Add(result);
                }
            }
            // The null marker is added whether or not a result was, so the waiting loop in
            // PerformOfacScan counts exactly one per finished chunk.
            lock (threadResults)
            {
                threadResults.Add(null);
            }
        }

        /// <summary>
        /// Runs as the per-task callback and only logs through the writer stored in the bag.
        /// </summary>
        private static void callback(Velvotec.ParallelFramework.ParallelState _state)
        {
            Velvotec.ParallelFramework.PropertybagState bag = (Velvotec.ParallelFramework.PropertybagState)_state;
            System.IO.TextWriter _out = (System.IO.TextWriter)bag.getProperty("out");
            _out.WriteLine("Task is finished.");
        }

        //Called from wizard when a field is to be scanned against OFAC:
        public static void PerformOfacScan(string value, FieldInfo fInfo, List<SDNEntry> Range)
        {
            // DoWork pops the stack in reverse, so the range must be pushed last and the value
            // first; any change to the push order needs the same change to the pops.
            Stack stack = new Stack();
            stack.Push(value);
            stack.Push(fInfo);
            stack.Push(Range);//Facilitate paralell processing called by PerformOfacScan:
            // Returns at once without resetting threadResults or PROCESSCOUNT; the outcome arrives
            // only as entries in threadResults, a result when above the threshold and always a
            // null marker.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoWork), stack);
        }
        #endregion

        #region Private Methods
        //Do the actual work on a background thread:
        private static void DoWork(object stateInfo)
        {
            // Uses the same scoring as runner and reads its inputs in LIFO order: range, then
            // field info, then value.
            List<SDNEntry> range = (List<SDNEntry>)((Stack)stateInfo).Pop();
            FieldInfo fInfo = (FieldInfo)((Stack)stateInfo).Pop();
            string value = ((Stack)stateInfo).Pop().ToString();
            decimal highScore = 0;
            string foundField = "";
            string foundValue = "";
            SDNEntry foundSDN = new SDNEntry();

            foreach (SDNEntry sdn in range)
            {
                if (fInfo.name.Trim().IndexOf("name") >= 0 || fInfo.name.Trim().IndexOf("Name") >= 0)
                {
                    MatchsMaker mm = new MatchsMaker(value, sdn.name);
                    if (mm.Score > highScore)
                    {
                        highScore = mm.Score;
                        foundField = "Name";
                        foundValue = sdn.name;
                        foundSDN = sdn;
                    }
                    foreach (string alias in sdn.akaList)
                    {
                        mm = new MatchsMaker(value, alias);
                        //5% threashold for aliases:
                        if (mm.Score > highScore && mm.Score > 95 / 100m)
                        {
                            highScore = mm.Score;
                            foundField = "AKA List";
                            foundValue = alias;
                            foundSDN = sdn;
                        }
                    }
                    foreach (string vesInfo in sdn.vesselInfo)
                    {
                        mm = new MatchsMaker(value, vesInfo);
                        if (mm.Score > highScore)
                        {
                            highScore = mm.Score;
                            foundField = "Vessel Info";
                            foundValue = vesInfo;
                            foundSDN = sdn;
                        }
                    }
                    continue;
                }
                else if (fInfo.name.Trim().IndexOf("address") >= 0 || fInfo.name.Trim().IndexOf("Address") >= 0)
                {
                    foreach (string address in sdn.addresses)
                    {
                        MatchsMaker mm = new MatchsMaker(value, address);
                        if (mm.Score > highScore)
                        {
                            highScore = mm.Score;
                            foundField = "address";
                            foundValue = address;
                            foundSDN = sdn;
                        }
                    }
                    continue;
                }
                else if (fInfo.name.Trim().IndexOf("ID") >= 0 || fInfo.name.Trim().IndexOf("Identification") >= 0)
                {
                    foreach (string id in sdn.idNumbers)
                    {
                        MatchsMaker mm = new MatchsMaker(value, id);
                        if (mm.Score > highScore)
                        {
                            highScore = mm.Score;
                            foundField = "ID";
                            foundValue = id;
                            foundSDN = sdn;
                        }
                    }
                    continue;
                }
                else
                {
                    /*Spaghetti code, redundant, I know...*/
                    MatchsMaker mm = new MatchsMaker(value, sdn.name);
                    if (mm.Score > highScore)
                    {
                        highScore = mm.Score;
                        foundField = "Name";
                        foundValue = sdn.name;
                        foundSDN = sdn;
                    }
                    foreach (string alias in sdn.akaList)
                    {
                        mm = new MatchsMaker(value, alias);
                        if (mm.Score > highScore)
                        {
                            highScore = mm.Score;
                            foundField = "AKA List";
                            foundValue = alias;
                            foundSDN = sdn;
                        }
                    }
                    foreach (string vesInfo in sdn.vesselInfo)
                    {
                        mm = new MatchsMaker(value, vesInfo);
                        if (mm.Score > highScore)
                        {
                            highScore = mm.Score;
                            foundField = "Vessel Info";
                            foundValue = vesInfo;
                            foundSDN = sdn;
                        }
                    }
                    continue;
                }
            }
            if (highScore > 0 && highScore > ACHparser.Properties.Settings.Default.OfacScoreThreashold / 100)
            {
                ScanResult result = new ScanResult();
                result.matchingEntry = foundSDN;
                result.matchField = foundField;
                result.matchValue = foundValue;
                result.score = highScore;
                lock (threadResults)
                {
                    threadResults.Add(result);
                }
            }
            lock (threadResults)
            {
                threadResults.Add(null);
            }
        }

        #region Xml Parsing
        /// <summary>
        /// Parses OFACList.xml from the application's startup folder; only direct children of the
        /// root named sdnEntry become entries, in file order, and other children are skipped.
        /// </summary>
        public static List<SDNEntry> LoadSDNList()
        {
            List<SDNEntry> sdnList = new List<SDNEntry>();
            XmlDocument xd = new XmlDocument();
            xd.Load(System.Windows.Forms.Application.StartupPath + "/OFACList.xml");
            xd.DocumentElement.Attributes.RemoveAll();
            XPathNavigator cursor = xd.CreateNavigator();
            bool entries = cursor.MoveToNext("sdnEntry", "");
            foreach (XmlNode node in xd.DocumentElement.ChildNodes)
            {
                SDNEntry entry = new SDNEntry();
                if (node.Name == "sdnEntry")
                {
                    sdnList.Add(processNode(node));
                }
            }
            return sdnList;
        }

        private static SDNEntry processNode(XmlNode node)
        {
            if (node.Name == "sdnEntry")
            {
                SDNEntry sdn = new SDNEntry();
                XmlNodeList children = node.SelectNodes(".//*");
                foreach (XmlNode n in children)
                {
                    if (n.Name == "sdnType")
                    {
                        sdn.sdnType = n.InnerText;
                    }
                    // Remarks at any depth are accepted, and a later one overwrites an earlier
                    // one.
                    if (n.Name == "remarks")
                    {
                        sdn.Remarks = n.InnerText;
                    }
                    // uid elements also appear inside nested groups such as addresses; requiring
                    // the entry itself as parent keeps those from overwriting the entry's id.
                    if (n.Name == "uid" && n.ParentNode == node)
                    {
                        sdn.id = n.InnerText;
                    }
                    if (n.Name == "program")
                    {
                        sdn.programs.Add(n.InnerText);
                    }
                    // Name parts directly under sdnEntry are appended in document order, each with
                    // a leading space, so lastName "DOE" then firstName "JOHN" add " DOE JOHN" to
                    // the name. Parts inside any nested element each become a separate alias
                    // string, so a nested lastName and firstName give two aliases rather than one
                    // full name.
                    if (n.Name == "lastName" || n.Name == "firstName")
                    {
                        if (n.ParentNode.Name == "sdnEntry")
                        {
                            sdn.name += " " + n.InnerText;
                        }
                        else
                        {
                            sdn.akaList.Add(n.InnerText);
                        }
                    }
                    if (n.Name == "vesselOwner")
                    {
                        sdn.vesselInfo.Add(n.InnerText);
                    }
                    if (n.Name == "idNumber")
                    {
                        sdn.idNumbers.Add(n.InnerText);
                    }
                    // Each child of the address except its uid is padded with a space on both
                    // sides, so address1 "1 Main St" and city "Paris" give " 1 Main St  Paris ",
                    // with a double space between parts.
                    if (n.Name == "address")
                    {
                        StringBuilder sb = new StringBuilder();
                        XmlNodeList list = n.SelectNodes("./*");
                        foreach (XmlNode part in list)
                        {
                            if (part.Name != "uid")
                            {
                                sb.Append(' ' + part.InnerText + ' ');
                            }
                        }
                        sdn.addresses.Add(sb.ToString());
                    }
                }
                return sdn;
            }
            // Only sdnEntry nodes are accepted; LoadSDNList checks the same name before calling,
            // so it never triggers this throw.
            throw new Exception("Invalid operation -  ofacMgr.processNode()");
        }

        private static SDNEntry processEntity(XmlNode node)
        {
            SDNEntry entry = new SDNEntry();

            XmlNode n = node.SelectSingleNode("./lastName");
            foreach (XmlNode _node in node.ChildNodes)
            { 
            
            }
            return entry;
        }
        #endregion
        #endregion
    }
}
