/*
 * Loads an XML catalogue of ACH record layouts embedded in the assembly and turns its entries into
 * RecordInfo objects. Each RecordInfo holds field names, start and end indexes, inclusion
 * requirements, and Rule objects built by reflection from type names. Each lookup builds an XPath
 * from the record identifier and SEC code, refined by addenda type code, return or NOC kind, or
 * text read from the record. getRecordInfo and the IAT addenda lookups cache results by that
 * XPath; the origination, return and NOC lookups rebuild on every call. validate separately checks
 * XML against an embedded XSD, gathering errors in a shared static list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;

namespace ACHparser
{
    /// <summary>
    /// this is a utility class for getting references to the ACH Transaction Schema (in XML) and 
    /// requesting schema validations.
    /// </summary>
    public class SchemaMgr
    {
        /// <summary>
        /// Shared between validate and validateHandler: validate replaces it with an empty list
        /// before reading, and the handler appends to whatever list is current, so the handler only
        /// works once validate has created a list.
        /// </summary>
        private static List<ValidationErrorInfo> validationErrors;
        /// <summary>
        /// return a reference to the ACHSchema, loaded on first use from the copy embedded as a resource.
        /// </summary>
        public static XmlDocument ACHSchema
        {
            get
            {
                // The schema document is loaded on first access and the same XmlDocument is
                // returned afterwards, so every lookup in this class reads one shared instance.
                if (_aCHSchema == null)
                {
                    _aCHSchema = LoadSchema(); 
                }
                return _aCHSchema;
            }
        }
        /// <summary>
        /// Maps the XPath string used to find a record entry to the RecordInfo built from it;
        /// records that resolve to the same XPath get the same RecordInfo object back, so a change
        /// made to one returned object is seen by later callers.
        /// </summary>
        public static Dictionary<string,RecordInfo> RecordInfoCache;

        static SchemaMgr()
        {
            // The cache starts empty and is filled only by getRecordInfo and
            // getIATAddendaRecordInfo.
            RecordInfoCache = new Dictionary<string, RecordInfo>();
        }
        /// <summary>
        /// loads the schema file from the embedded resource.
        /// </summary>
        /// <returns> loaded xml doc file</returns>
        public static XmlDocument LoadSchema()
        {
            XmlDocument retVal = new XmlDocument();

            // The resource name must match the embedded file's namespace and file name exactly; if
            // GetManifestResourceStream finds no such resource it returns null and the
            // StreamReader constructor throws.
            StreamReader sR = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ACHparser.ACHFileSchemaBackup.xml"));
            retVal.Load(sR);
            return retVal;
        }
        /// <summary>
        /// Retreives the xml node associated with the given record identfier
        /// </summary>
        /// <param name="recordTypeIdentifier"> the record identifier that the xml node should be retreived for</param>
        /// <returns>the xml translation tag associated with the record identifier</returns>
        public static string getXMLTranslationTag(string recordTypeIdentifier)
        {
            string retVal="";
            // Record type identifiers are exactly one character, so null, empty or longer input is
            // rejected before it is put into the XPath, as is a quote, which would end its string.
            if (String.IsNullOrEmpty(recordTypeIdentifier) || recordTypeIdentifier.Length > 1 || recordTypeIdentifier == "'")
            {
                throw new RecordTypeNotVaildException("The record type is not a  valid ACH record type identifier.");
            }
            else
            {
                // The descendant axis searches the whole document for a record element whose
                // recordIdentifier attribute equals the one-character input, e.g. "6" becomes
                // //record[@recordIdentifier='6'].
                XmlNodeList nodes = ACHSchema.DocumentElement.SelectNodes( @"//record[@recordIdentifier='" + recordTypeIdentifier + "']");
                // An identifier with no matching entry is reported with the same exception type as
                // a malformed one.
                if (nodes.Count < 1)
                {
                    throw new RecordTypeNotVaildException("The record type is not a  valid ACH record type identifier");
                }
                else
                {
                    // Several entries can share an identifier, as the per-SEC-code variants used
                    // by getRecordInfo show, and only the first in document order supplies the
                    // tag; that entry must carry an xmlTranslationTag attribute, or reading Value
                    // on the null attribute throws.
                    retVal = nodes[0].Attributes["xmlTranslationTag"].Value;
                }
            }
            return retVal;
        }
        /// <summary>
        /// validates an xml representation of an ach entitty against the schema
        /// </summary>
        /// <param name="xmlRepresentation">a stream containing the xml to validate.</param>
        public static List<ValidationErrorInfo> validate(Stream xmlRepresentation)
        {
            // Rewinding lets a caller pass a stream it has just written to; the stream must
            // support seeking or Seek throws.
            xmlRepresentation.Seek(0, SeekOrigin.Begin);
            // A new list per call keeps errors from an earlier validation out of this result.
            validationErrors = new List<ValidationErrorInfo>();
            XmlReader reader;
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            // With ValidationType.Schema and a handler attached, schema violations are passed to
            // validateHandler as the reader advances instead of being thrown as exceptions.
            settings.ValidationEventHandler += new ValidationEventHandler(validateHandler);
            
            StreamReader sR = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ACHparser.SchemaValidator.xsd"));

            // The XSD is read from a second embedded resource on every call; a null target
            // namespace lets the schema set let the schema itself supply its namespace.
            settings.Schemas.Add(null, XmlReader.Create(sR));
            reader = XmlReader.Create(xmlRepresentation, settings);
            // The empty body exists only to drive Read to the end of the document, since
            // validation events are raised while reading; the first pass runs before any Read and
            // does nothing.
            do
            {
            } while (reader.Read());
            reader.Close();
            sR.Close();
            // An empty list means reading the whole document raised no validation events.
            return validationErrors;
        }

        public static void validateHandler(Object sender, ValidationEventArgs e)
        {
            ValidationErrorInfo vEI = new ValidationErrorInfo();
            vEI.LineNumber = e.Exception.LineNumber - 1;
            vEI.Message = e.Message;
            validationErrors.Add(vEI);
        }
        /// <summary>
        /// Returns record fields & rules associated with the passed in record.
        /// </summary>
        /// <param name="record"> The record whose info is requested</param>
        /// <returns>RecordInfo object with fields of the record & associated validation rules</returns>
        public static RecordInfo getRecordInfo(RecordBase record)
        {
            //assumes that the record passed in is valid according to the spectifications as defined in the ACH Schema.
            string recordIdentifier = record.RecordIdentifier;
            // The SEC code picks among variants of the same record identifier; the default XPath
            // built next is used unchanged for identifiers not handled below, such as 6.
            string secCode = record.SecCode; 
            string XPath = @"//record[@recordIdentifier='" + recordIdentifier + "'][@secCode='" + secCode + "']";
            if (recordIdentifier == "1")
            {
                // Identifier 1 is always looked up with an empty secCode, whatever SEC code the
                // record reports.
                XPath = @"//record[@recordIdentifier='" + recordIdentifier + "'][@secCode='']";
            }
            // For identifier 5 the chain picks one of four entries: CBR and PBR share one, COR
            // depends on a value inside the record, IAT has its own, and every other SEC code uses
            // the entry with an empty secCode, e.g. PPD gives
            // //record[@recordIdentifier='5'][@secCode=''].
            if (recordIdentifier == "5" && (secCode == "CBR" || secCode == "PBR"))
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='CBR,PBR']";
            }
            else if (recordIdentifier == "5" && secCode == "COR")
            {
                string foreignExchangeIndicator = record.getFieldText(21, 2);
                // A COR record whose getFieldText(21, 2) value is FF, VF or FV is read with the
                // CBR,PBR layout; any other value, blanks included, uses the default layout.
                if (foreignExchangeIndicator == "FF" || foreignExchangeIndicator == "VF" || foreignExchangeIndicator == "FV")
                {
                    XPath = @"//record[@recordIdentifier='5'][@secCode='CBR,PBR']";
                }
                else 
                {
                    XPath = @"//record[@recordIdentifier='5'][@secCode='']";
                }
            }

            else if (recordIdentifier == "5" && secCode == "IAT")
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='IAT']";
                
            }
            else if (recordIdentifier == "5")
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='']";
            }
            // Identifier 8 has an ADV entry and a default entry with an empty secCode.
            if (recordIdentifier == "8" && secCode == "ADV")
            {
                XPath = @"//record[@recordIdentifier='8'][@secCode='ADV']";
            }
            else if (recordIdentifier == "8")
            {
                XPath = @"//record[@recordIdentifier='8'][@secCode='']";
            }
            if (recordIdentifier == "7")
            {
                // For identifier 7 the choice depends on whether the SEC code is IAT and on the
                // value getFieldText(2, 2) returns, compared below with 99 and 98.
                string typeCode = record.getFieldText(2,2);
                if (secCode == "IAT")
                {
                    // IAT addenda entries are keyed by that code alone, so an IAT addendum with
                    // code 12 maps to
                    // //record[@recordIdentifier='7'][@type='Addenda'][@typeCode='12'].
                    XPath = @"//record[@recordIdentifier='7'][@type='Addenda'][@typeCode='" + typeCode + "']";
                } 
                else if (typeCode != "99" && typeCode != "98" )
                {
                    // For other codes the addendum layout is named by the AddendumType attribute
                    // on the identifier 6 entry of the same SEC code, so a SEC code with no such
                    // entry is rejected here, before any addendum lookup.
                    XmlNodeList nodes = ACHSchema.DocumentElement.SelectNodes(@"//record[@recordIdentifier='6'][@secCode='" + secCode + "']");
                    if (nodes.Count < 1)
                    {
                        throw new RecordTypeNotVaildException("The RecordType or SecCode(" + secCode + ") is not vaild");
                    } 
                    string addendumType = nodes[0].Attributes["AddendumType"].Value;
                    // The named layout is then found by name; an AddendumType of X gives
                    // //record[@recordIdentifier='7'][@name='X'].
                    XPath = @"//record[@recordIdentifier='7'][@name='" + addendumType + "']";
                
                } else if (typeCode == "99")
                {
                    string returnReasonCode = record.ReturnReasonCode;
                    XmlNodeList nodes = ACHSchema.DocumentElement.SelectNodes("//record[@recordIdentifier='7'][@type='Addenda'][@typeCode='99']");
                    // Code 99 starts from the generic 99 entry and switches to a named entry whose
                    // comma-separated returnReasonCodes list contains the record's return reason
                    // code; each match overwrites the XPath, so the last match in document order
                    // wins, and no match keeps the generic entry.
                    XPath = "//record[@recordIdentifier='7'][@type='Addenda'][@typeCode='99']"; 
                    foreach (XmlNode node in nodes)
                    {
                        if (node.Attributes["returnReasonCodes"] != null)
                        {
                            // Split on commas does not trim, so each listed code is compared
                            // exactly as written between the commas.
                            string[] returnCodes = node.Attributes["returnReasonCodes"].Value.Split(',');
                            foreach (string ret in returnCodes)
                            {
                                if (returnReasonCode == ret)
                                {
                                    XPath = @"//record[@name='" + node.Attributes["name"].Value + "'][@recordIdentifier='7'][@type='Addenda'][@typeCode='99']";
                                }
                            }
                        }
                    }
                } else if (typeCode == "98")
                {
                    // Code 98 works the same way, using the changeCodes attribute matched against
                    // the value getFieldText(4, 3) returns.
                    string changeCode = record.getFieldText(4, 3);
                    XmlNodeList nodes = ACHSchema.DocumentElement.SelectNodes("//record[@recordIdentifier='7'][@type='Addenda'][@typeCode='98']");
                    XPath = "//record[@recordIdentifier='7'][@type='Addenda'][@typeCode='98']"; 
                    foreach (XmlNode node in nodes)
                    {
                        if (node.Attributes["changeCodes"] != null)
                        {
                            string[] chCodes = node.Attributes["changeCodes"].Value.Split(',');
                            foreach (string ch in chCodes)
                            {
                                if (changeCode == ch)
                                {
                                    XPath = @"//record[@name='" + node.Attributes["name"].Value + "'][@recordIdentifier='7'][@type='Addenda'][@typeCode='98']";
                                }
                            }
                        }
                    }
                }
            }

            // The cache is checked only after the XPath is final, so records that resolve to
            // different entries never share a result.
            if (RecordInfoCache.ContainsKey(XPath))
            {
                return RecordInfoCache[XPath];
            }
            else
            {
                XmlNodeList recordNodes = ACHSchema.DocumentElement.SelectNodes(XPath);
                // Only the first matching entry is used; zero matches mean the identifier and SEC
                // code combination has no layout.
                if (recordNodes.Count < 1)
                {
                    throw new RecordTypeNotVaildException("The RecordType or SecCode(" + secCode + ") is not vaild");
                }
                // The RecordInfo carries the record's own identifier and SEC code, not those of
                // the matched entry, so a COR record read with the CBR,PBR layout still reports
                // COR.
                RecordInfo retVal = new RecordInfo(recordIdentifier, secCode);
                if (recordNodes[0].Attributes["typeCode"] != null)
                {
                    // typeCode is optional on an entry; when it is absent, AddendaTypeCode keeps
                    // whatever RecordInfo sets it to.
                    retVal.AddendaTypeCode = recordNodes[0].Attributes["typeCode"].Value;
                }
                // Rules directly under the record entry apply to the whole record, while rules
                // under each field are attached to that field below.
                XmlNodeList recordLevelRules = recordNodes[0].SelectNodes("./rule");
                foreach (XmlNode rule in recordLevelRules)
                {
                    try
                    {
                        // The type attribute holds a name that Type.GetType resolves and Activator
                        // creates with its parameterless constructor, and the object must derive
                        // from Rule. A rule whose type cannot be found or created, or that lacks a
                        // msg attribute, throws inside the try and is left out while the others
                        // still load.
                        Rule tmpRule = (Rule)Activator.CreateInstance(Type.GetType(rule.Attributes["type"].Value));
                        tmpRule.message = rule.Attributes["msg"].Value;

                        // set and requiredValue are optional and keep their Rule defaults when
                        // absent.
                        if (rule.Attributes["set"] != null)
                        {
                            tmpRule.set = rule.Attributes["set"].Value;
                        }
                        if (rule.Attributes["requiredValue"] != null)
                        {
                            tmpRule.requiredValue = rule.Attributes["requiredValue"].Value;
                        }
                        retVal.rules.Add(tmpRule);
                    }
                    catch (Exception rEx)
                    {
                    }
                }
                XmlNodeList recordFields = recordNodes[0].SelectNodes("./field");
                foreach (XmlNode recordField in recordFields)
                {
                    // Fields have no try around them, so a field missing name, startIndex,
                    // endIndex or inclusionRequirement, or with a non-integer index, makes the
                    // whole call throw, and nothing is cached.
                    FieldInfo newField = new FieldInfo();
                    newField.name = recordField.Attributes["name"].Value;
                    // The indexes are copied as written in the schema; their order and range are
                    // not checked here.
                    newField.startIndex = Int32.Parse(recordField.Attributes["startIndex"].Value);
                    newField.endIndex = Int32.Parse(recordField.Attributes["endIndex"].Value);
                    newField.inclusionRequireMent = recordField.Attributes["inclusionRequirement"].Value;
                    XmlNodeList fieldRules = recordField.SelectNodes("./rule");
                    foreach (XmlNode rule in fieldRules)
                    {
                        try
                        {
                            Rule tmpRule = (Rule)Activator.CreateInstance(Type.GetType(rule.Attributes["type"].Value));
                            tmpRule.message = rule.Attributes["msg"].Value;
                            if (rule.Attributes["set"] != null)
                            {
                                tmpRule.set = rule.Attributes["set"].Value;
                            }
                            if (rule.Attributes["requiredValue"] != null)
                            {
                                tmpRule.requiredValue = rule.Attributes["requiredValue"].Value;
                            }
                            newField.rules.Add(tmpRule);
                        }
                        catch (Exception fEx)
                        {
                        
                        }
                    }
                    // Fields are added in document order, which is the order callers see them in.
                    retVal.recordFields.Add(newField);
                }
                try
                {
                    // If the key is already present, Add throws and the exception is ignored, so
                    // the first stored RecordInfo stays in the cache while this call still returns
                    // the object it just built.
                    RecordInfoCache.Add(XPath, retVal);
                } catch { }
                return retVal;
            }
        }

        public static List<RecordInfo> getIATAddendaRecordInfo()
        {
            List<RecordInfo> retVal = new List<RecordInfo>();
            // Collects the layouts for IAT addenda codes 10 through 18: the loop makes nine calls,
            // and the first code with no entry makes the whole call throw.
            for (int i = 10; i < 19; i++ )
            {
                retVal.Add(getIATAddendaRecordInfo(i.ToString()));
            }
            return retVal;
        }

        public static RecordInfo getIATAddendaRecordInfo(string addendaCode)
        {
            //assumes that the record passed in is valid according to the spectifications as defined in the ACH Schema.
            string recordIdentifier = "7";
            string secCode = "IAT"; 
            // IAT addenda entries are found by their addendaCode attribute only, with the SEC code
            // fixed to IAT; code "13" gives //record[@recordIdentifier='7'][@addendaCode='13'].
            string XPath = @"//record[@recordIdentifier='" + recordIdentifier + "'][@addendaCode='" + addendaCode + "']";
            // Shares RecordInfoCache with getRecordInfo; its XPaths test addendaCode, which
            // getRecordInfo's never do, so the two cannot overwrite each other's keys.
            if (RecordInfoCache.ContainsKey(XPath))
            {
                return RecordInfoCache[XPath];
            }
            else
            {
                XmlNodeList recordNodes = ACHSchema.DocumentElement.SelectNodes(XPath);
                if (recordNodes.Count < 1)
                {
                    throw new RecordTypeNotVaildException("The RecordType or SecCode(" + secCode + ") is not vaild");
                }
                RecordInfo retVal = new RecordInfo(recordIdentifier, secCode);
                if (recordNodes[0].Attributes["typeCode"] != null)
                {
                    retVal.AddendaTypeCode = recordNodes[0].Attributes["typeCode"].Value;
                }
                // From here the RecordInfo is built exactly as in getRecordInfo: first matching
                // entry, optional typeCode, record rules, then fields with their rules.
                XmlNodeList recordLevelRules = recordNodes[0].SelectNodes("./rule");
                foreach (XmlNode rule in recordLevelRules)
                {
                    try
                    {
                        Rule tmpRule = (Rule)Activator.CreateInstance(Type.GetType(rule.Attributes["type"].Value));
                        tmpRule.message = rule.Attributes["msg"].Value;

                        if (rule.Attributes["set"] != null)
                        {
                            tmpRule.set = rule.Attributes["set"].Value;
                        }
                        if (rule.Attributes["requiredValue"] != null)
                        {
                            tmpRule.requiredValue = rule.Attributes["requiredValue"].Value;
                        }
                        retVal.rules.Add(tmpRule);
                    }
                    catch (Exception rEx)
                    {
                    }
                }
                XmlNodeList recordFields = recordNodes[0].SelectNodes("./field");
                foreach (XmlNode recordField in recordFields)
                {
                    FieldInfo newField = new FieldInfo();
                    newField.name = recordField.Attributes["name"].Value;
                    newField.startIndex = Int32.Parse(recordField.Attributes["startIndex"].Value);
                    newField.endIndex = Int32.Parse(recordField.Attributes["endIndex"].Value);
                    newField.inclusionRequireMent = recordField.Attributes["inclusionRequirement"].Value;
                    XmlNodeList fieldRules = recordField.SelectNodes("./rule");
                    foreach (XmlNode rule in fieldRules)
                    {
                        try
                        {
                            Rule tmpRule = (Rule)Activator.CreateInstance(Type.GetType(rule.Attributes["type"].Value));
                            tmpRule.message = rule.Attributes["msg"].Value;
                            if (rule.Attributes["set"] != null)
                            {
                                tmpRule.set = rule.Attributes["set"].Value;
                            }
                            if (rule.Attributes["requiredValue"] != null)
                            {
                                tmpRule.requiredValue = rule.Attributes["requiredValue"].Value;
                            }
                            newField.rules.Add(tmpRule);
                        }
                        catch (Exception fEx)
                        {

                        }
                    }
                    retVal.recordFields.Add(newField);
                }
                try
                {
                    RecordInfoCache.Add(XPath, retVal);
                }
                catch { }
                return retVal;
            }
        }
        public static RecordInfo getOriginationRecordInfo(string SecCode, string RecordIdentifier, string AddendaTypeCode)
        {
            //assumes that the record passed in is valid according to the spectifications as defined in the ACH Schema.
            string recordIdentifier = RecordIdentifier;
            string secCode = SecCode;
            string addendaTypeCode = AddendaTypeCode; 
            // The SEC code, identifier and addenda type code come from the caller instead of an
            // existing record, and the result is built fresh on every call and never cached.
            string XPath = @"//record[@recordIdentifier='" + recordIdentifier + "'][@secCode='" + secCode + "']";
            // Identifier 5 chooses between the CBR,PBR, IAT and default entries as getRecordInfo
            // does, but with no COR case, so COR uses the default entry.
            if (recordIdentifier == "5" && (secCode == "CBR" || secCode == "PBR"))
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='CBR,PBR']";
            }
            else if (recordIdentifier == "5" && secCode == "IAT")
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='IAT']";

            }
            else if (recordIdentifier == "5")
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='']";
            }
            if (recordIdentifier == "8" && secCode == "ADV")
            {
                XPath = @"//record[@recordIdentifier='8'][@secCode='ADV']";
            }
            else if (recordIdentifier == "8")
            {
                XPath = @"//record[@recordIdentifier='8'][@secCode='']";
            }
            // Returning null tells the caller there is no layout to build; the same happens below
            // when the SEC code's entry has an empty AddendumType, so callers must handle null as
            // well as the exception.
            if (recordIdentifier == "7" && secCode == "IAT")
            {
                //we don't have origination sec codes for iat addenda
                return null;
            }
            else if (recordIdentifier == "7" && addendaTypeCode != "99" && addendaTypeCode != "98" )
            {
                XmlNodeList nodes = ACHSchema.DocumentElement.SelectNodes(@"//record[@recordIdentifier='6'][@secCode='" + secCode + "']");
                if (nodes.Count < 1)
                {
                    throw new RecordTypeNotVaildException("The RecordType or SecCode(" + secCode + ") is not vaild");
                } 
                // An empty AddendumType is reported as null instead of an exception, while a
                // missing attribute throws when Value is read.
                if (nodes[0].Attributes["AddendumType"].Value == "")
                {
                    return null;
                }
                string addendumType = nodes[0].Attributes["AddendumType"].Value;
                XPath = @"//record[@recordIdentifier='7'][@name='" + addendumType + "']";
            }
            // For identifier 7 with code 98 or 99, and for identifiers with no case above, the
            // XPath is still the default one built from the given identifier and SEC code.
            XmlNodeList recordNodes = ACHSchema.DocumentElement.SelectNodes(XPath);
            if (recordNodes.Count < 1)
            {
                throw new RecordTypeNotVaildException("The RecordType or SecCode(" + secCode + ") is not vaild");
            }
            // secCode here is whatever the caller passed, e.g. CBR, even when the shared CBR,PBR
            // entry was matched.
            RecordInfo retVal = new RecordInfo(recordIdentifier, secCode);
            if (recordNodes[0].Attributes["typeCode"] != null)
            {
                retVal.AddendaTypeCode = recordNodes[0].Attributes["typeCode"].Value;
            }
            XmlNodeList recordLevelRules = recordNodes[0].SelectNodes("./rule");
            foreach (XmlNode rule in recordLevelRules)
            {
                try
                {
                    Rule tmpRule = (Rule)Activator.CreateInstance(Type.GetType(rule.Attributes["type"].Value));
                    tmpRule.message = rule.Attributes["msg"].Value;

                    if (rule.Attributes["set"] != null)
                    {
                        tmpRule.set = rule.Attributes["set"].Value;
                    }
                    if (rule.Attributes["requiredValue"] != null)
                    {
                        tmpRule.requiredValue = rule.Attributes["requiredValue"].Value;
                    }
                    retVal.rules.Add(tmpRule);
                }
                catch (Exception rEx)
                {
                }
            }
            XmlNodeList recordFields = recordNodes[0].SelectNodes("./field");
            foreach (XmlNode recordField in recordFields)
            {
                FieldInfo newField = new FieldInfo();
                newField.name = recordField.Attributes["name"].Value;
                newField.startIndex = Int32.Parse(recordField.Attributes["startIndex"].Value);
                newField.endIndex = Int32.Parse(recordField.Attributes["endIndex"].Value);
                newField.inclusionRequireMent = recordField.Attributes["inclusionRequirement"].Value;
                XmlNodeList fieldRules = recordField.SelectNodes("./rule");
                foreach (XmlNode rule in fieldRules)
                {
                    try
                    {
                        Rule tmpRule = (Rule)Activator.CreateInstance(Type.GetType(rule.Attributes["type"].Value));
                        tmpRule.message = rule.Attributes["msg"].Value;
                        if (rule.Attributes["set"] != null)
                        {
                            tmpRule.set = rule.Attributes["set"].Value;
                        }
                        if (rule.Attributes["requiredValue"] != null)
                        {
                            tmpRule.requiredValue = rule.Attributes["requiredValue"].Value;
                        }
                        newField.rules.Add(tmpRule);
                    }
                    catch (Exception fEx)
                    {

                    }
                }
                retVal.recordFields.Add(newField);
            }
            return retVal;
        }
        public static RecordInfo getReturnRecordInfo(string SecCode, string RecordIdentifier, ReturnType rType)
        {
            //assumes that the record passed in is valid according to the spectifications as defined in the ACH Schema.
            string recordIdentifier = RecordIdentifier;
            string secCode = SecCode;
            // Only the addendum (identifier 7) depends on rType; identifiers 5 and 8 follow the
            // same SEC code cases as getOriginationRecordInfo.
            string XPath = @"//record[@recordIdentifier='" + recordIdentifier + "'][@secCode='" + secCode + "']";
            if (recordIdentifier == "5" && (secCode == "CBR" || secCode == "PBR"))
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='CBR,PBR']";
            }
            else if (recordIdentifier == "5" && secCode == "IAT")
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='IAT']";

            }
            else if (recordIdentifier == "5")
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='']";
            }
            if (recordIdentifier == "8" && secCode == "ADV")
            {
                XPath = @"//record[@recordIdentifier='8'][@secCode='ADV']";
            }
            else if (recordIdentifier == "8")
            {
                XPath = @"//record[@recordIdentifier='8'][@secCode='']";
            }
            if (recordIdentifier == "7")
            {
                // returnsAddendum is the starting value, so any rType not named in the chain below
                // also gets it.
                XPath = @"//record[@recordIdentifier='7'][@name='returnsAddendum']";
                if (rType == ReturnType.RegularReturn && (secCode != "PBR" && secCode != "CBR"))
                {
                    XPath = @"//record[@recordIdentifier='7'][@name='returnsAddendum']";
                }
                else if (rType == ReturnType.RegularReturn && (secCode == "PBR" || secCode == "CBR"))
                {
                    // A RegularReturn for PBR uses returnsCrossBorderAddendum, while a
                    // RegularReturn for PPD uses returnsAddendum.
                    XPath = @"//record[@recordIdentifier='7'][@name='returnsCrossBorderAddendum']";
                }
                else if (rType == ReturnType.DishonoredReturn)
                {
                    // Dishonored and contested dishonored returns get their own layouts whatever
                    // the SEC code.
                    XPath = @"//record[@recordIdentifier='7'][@name='returnsDishonoredAddendum']";
                }
                else if (rType == ReturnType.ContestedDishonoredReturn)
                {
                    XPath = @"//record[@recordIdentifier='7'][@name='returnsContestedDishonoredAddendum']";
                }
                
            }
            // As in getOriginationRecordInfo, the result is rebuilt on every call and a missing
            // entry throws.
            XmlNodeList recordNodes = ACHSchema.DocumentElement.SelectNodes(XPath);
            if (recordNodes.Count < 1)
            {
                throw new RecordTypeNotVaildException("The RecordType or SecCode(" + secCode + ") is not vaild");
            }
            RecordInfo retVal = new RecordInfo(recordIdentifier, secCode);
            if (recordNodes[0].Attributes["typeCode"] != null)
            {
                retVal.AddendaTypeCode = recordNodes[0].Attributes["typeCode"].Value;
            }
            XmlNodeList recordLevelRules = recordNodes[0].SelectNodes("./rule");
            foreach (XmlNode rule in recordLevelRules)
            {
                try
                {
                    Rule tmpRule = (Rule)Activator.CreateInstance(Type.GetType(rule.Attributes["type"].Value));
                    tmpRule.message = rule.Attributes["msg"].Value;

                    if (rule.Attributes["set"] != null)
                    {
                        tmpRule.set = rule.Attributes["set"].Value;
                    }
                    if (rule.Attributes["requiredValue"] != null)
                    {
                        tmpRule.requiredValue = rule.Attributes["requiredValue"].Value;
                    }
                    retVal.rules.Add(tmpRule);
                }
                catch (Exception rEx)
                {
                }
            }
            XmlNodeList recordFields = recordNodes[0].SelectNodes("./field");
            foreach (XmlNode recordField in recordFields)
            {
                FieldInfo newField = new FieldInfo();
                newField.name = recordField.Attributes["name"].Value;
                newField.startIndex = Int32.Parse(recordField.Attributes["startIndex"].Value);
                newField.endIndex = Int32.Parse(recordField.Attributes["endIndex"].Value);
                newField.inclusionRequireMent = recordField.Attributes["inclusionRequirement"].Value;
                XmlNodeList fieldRules = recordField.SelectNodes("./rule");
                foreach (XmlNode rule in fieldRules)
                {
                    try
                    {
                        Rule tmpRule = (Rule)Activator.CreateInstance(Type.GetType(rule.Attributes["type"].Value));
                        tmpRule.message = rule.Attributes["msg"].Value;
                        if (rule.Attributes["set"] != null)
                        {
                            tmpRule.set = rule.Attributes["set"].Value;
                        }
                        if (rule.Attributes["requiredValue"] != null)
                        {
                            tmpRule.requiredValue = rule.Attributes["requiredValue"].Value;
                        }
                        newField.rules.Add(tmpRule);
                    }
                    catch (Exception fEx)
                    {

                    }
                }
                retVal.recordFields.Add(newField);
            }
            return retVal;

        }

        public static RecordInfo getNOCRecordInfo(string SecCode, string RecordIdentifier, NOCType nocType, bool IsCrossBorder)
        {
            //assumes that the record passed in is valid according to the spectifications as defined in the ACH Schema.
            string recordIdentifier = RecordIdentifier;
            string secCode = SecCode;
            string XPath = @"//record[@recordIdentifier='" + recordIdentifier + "'][@secCode='" + secCode + "']";
            // IsCrossBorder is tested before the SEC code, so a cross-border request uses the
            // CBR,PBR entry even when secCode is IAT.
            if (recordIdentifier == "5" && IsCrossBorder)
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='CBR,PBR']";
            }
            else if (recordIdentifier == "5" && secCode == "IAT")
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='IAT']";

            }
            else if (recordIdentifier == "5")
            {
                XPath = @"//record[@recordIdentifier='5'][@secCode='']";
            }
            
            // Identifier 8 always uses the entry with an empty secCode here; this lookup has no
            // ADV case.
            if (recordIdentifier == "8")
            {
                XPath = @"//record[@recordIdentifier='8'][@secCode='']";
            }
            if (recordIdentifier == "7")
            {
                XPath = @"//record[@recordIdentifier='7'][@name='nocAddendum']";
                // nocAddendum is the starting value, and only RefusedNOC changes it to
                // refusedNocAddendum.
                if (nocType == NOCType.RegularNOC)
                {
                    XPath = @"//record[@recordIdentifier='7'][@name='nocAddendum']";
                }
                else if (nocType == NOCType.RefusedNOC)
                {
                    XPath = @"//record[@recordIdentifier='7'][@name='refusedNocAddendum']";
                }
            }
            // The RecordInfo is built fresh with the caller's identifier and SEC code, and nothing
            // is cached.
            XmlNodeList recordNodes = ACHSchema.DocumentElement.SelectNodes(XPath);
            if (recordNodes.Count < 1)
            {
                throw new RecordTypeNotVaildException("The RecordType or SecCode(" + secCode + ") is not vaild");
            }
            RecordInfo retVal = new RecordInfo(recordIdentifier, secCode);
            if (recordNodes[0].Attributes["typeCode"] != null)
            {
                retVal.AddendaTypeCode = recordNodes[0].Attributes["typeCode"].Value;
            }
            XmlNodeList recordLevelRules = recordNodes[0].SelectNodes("./rule");
            foreach (XmlNode rule in recordLevelRules)
            {
                try
                {
                    Rule tmpRule = (Rule)Activator.CreateInstance(Type.GetType(rule.Attributes["type"].Value));
                    tmpRule.message = rule.Attributes["msg"].Value;

                    if (rule.Attributes["set"] != null)
                    {
                        tmpRule.set = rule.Attributes["set"].Value;
                    }
                    if (rule.Attributes["requiredValue"] != null)
                    {
                        tmpRule.requiredValue = rule.Attributes["requiredValue"].Value;
                    }
                    retVal.rules.Add(tmpRule);
                }
                catch (Exception rEx)
                {
                }
            }
            XmlNodeList recordFields = recordNodes[0].SelectNodes("./field");
            foreach (XmlNode recordField in recordFields)
            {
                FieldInfo newField = new FieldInfo();
                newField.name = recordField.Attributes["name"].Value;
                newField.startIndex = Int32.Parse(recordField.Attributes["startIndex"].Value);
                newField.endIndex = Int32.Parse(recordField.Attributes["endIndex"].Value);
                newField.inclusionRequireMent = recordField.Attributes["inclusionRequirement"].Value;
                XmlNodeList fieldRules = recordField.SelectNodes("./rule");
                foreach (XmlNode rule in fieldRules)
                {
                    try
                    {
                        Rule tmpRule = (Rule)Activator.CreateInstance(Type.GetType(rule.Attributes["type"].Value));
                        tmpRule.message = rule.Attributes["msg"].Value;
                        if (rule.Attributes["set"] != null)
                        {
                            tmpRule.set = rule.Attributes["set"].Value;
                        }
                        if (rule.Attributes["requiredValue"] != null)
                        {
                            tmpRule.requiredValue = rule.Attributes["requiredValue"].Value;
                        }
                        newField.rules.Add(tmpRule);
                    }
                    catch (Exception fEx)
                    {

                    }
                }
                retVal.recordFields.Add(newField);
            }
            return retVal;
        }
        /// <summary>
        /// Backing field for ACHSchema; it stays null until the first access loads the embedded
        /// XML.
        /// </summary>
        private static XmlDocument _aCHSchema;
    }

}
