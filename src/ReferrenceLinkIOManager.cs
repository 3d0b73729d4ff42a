using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace LanriRex
{
   class ReferrenceLinkIOManager:IOManger
    {
       public ReferrenceLinkIOManager()
        {
        }

       public bool Read(ref List<TypeAndStore.REFERENCE_LINK_ENTRY> referenceLinkBlock)
       {
           string file = m_CurrentDirectory + @"\Data\PRI\GEN\ALL.rlk";
           string[] lines = _ReadPlanLines(file);          

           if (lines != null)
           {
               foreach (string line in lines)
               {
                   if (line.StartsWith("<document "))
                   {
                       TypeAndStore.REFERENCE_LINK_ENTRY link = new TypeAndStore.REFERENCE_LINK_ENTRY();
                       link.Entry = new List<TypeAndStore.REFERENCE_ENTRY>();

                       link.DocumentName = Functions.GetTextFromXML(line,"name=\"");

                       referenceLinkBlock.Add(link);                       
                   }
                   else if (line.StartsWith("<item "))
                   {
                       TypeAndStore.REFERENCE_ENTRY entry;
                       entry.Url = Functions.GetTextFromXML(line, "url=\"");
                       entry.Name = Functions.GetTextFromXML(line, "name=\"");
                       entry.Link = Functions.GetTextFromXML(line, "link=\"");
                       entry.Tag = Functions.GetTextFromXML(line, "tag=\"");
                       if (referenceLinkBlock.Count == 0)
                       {
                           TypeAndStore.REFERENCE_LINK_ENTRY link = new TypeAndStore.REFERENCE_LINK_ENTRY();
                           link.Entry = new List<TypeAndStore.REFERENCE_ENTRY>();
                           link.DocumentName = "";
                           referenceLinkBlock.Add(link);
                       }
                       referenceLinkBlock[referenceLinkBlock.Count - 1].Entry.Add(entry);
                   }
               }
           }
           return referenceLinkBlock.Count>0;
       }

       public bool Read(string name, ref List<TypeAndStore.REFERENCE_LINK_ENTRY> referenceLinkBlock)
       {
           string file = m_CurrentDirectory + @"\Data\PRI\GEN\ALL.rlk";

           if (File.Exists(file))
           {
               string[] lines = _ReadPlanLines(file);
               if (lines != null)
               {
                   string document = string.Format(@"<document name=""{0}"">",name);
                   string enddocument = @"</document>";
                   bool isOk = false;
                   foreach (string line in lines)
                   {
                       if (line.ToUpper() == document.ToUpper())
                       {
                           TypeAndStore.REFERENCE_LINK_ENTRY link = new TypeAndStore.REFERENCE_LINK_ENTRY();
                           link.Entry = new List<TypeAndStore.REFERENCE_ENTRY>();

                           link.DocumentName = Functions.GetTextFromXML(line, "name=\"");
                           referenceLinkBlock.Add(link);

                           isOk = true;
                       }
                       else if (line.StartsWith("<item "))
                       {
                           if (isOk)
                           {
                               TypeAndStore.REFERENCE_ENTRY entry;
                               entry.Url = Functions.GetTextFromXML(line, "url=\"");
                               entry.Name = Functions.GetTextFromXML(line, "name=\"");
                               entry.Link = Functions.GetTextFromXML(line, "link=\"");
                               entry.Tag = Functions.GetTextFromXML(line, "tag=\"");
                               if (referenceLinkBlock.Count == 0)
                               {
                                   TypeAndStore.REFERENCE_LINK_ENTRY link = new TypeAndStore.REFERENCE_LINK_ENTRY();
                                   link.Entry = new List<TypeAndStore.REFERENCE_ENTRY>();
                                   link.DocumentName = "";
                                   referenceLinkBlock.Add(link);
                               }
                               referenceLinkBlock[referenceLinkBlock.Count - 1].Entry.Add(entry);
                           }                           
                       }
                       else if (line.ToUpper() == enddocument.ToUpper())
                       {
                           if (isOk)
                           {                              
                               break;
                           }
                       }
                   }
               }
           }
           return referenceLinkBlock.Count > 0;
       }

       public bool Rewrite(string url, string newName, string newLink, string newTag)
       {
           try 
           {
               string directory = m_CurrentDirectory + @"\Data\PRI\GEN";

               if (!Directory.Exists(directory))
               {
                   Directory.CreateDirectory(directory);
               }

               if (Directory.Exists(directory))
               {
                   string file = directory + @"\ALL.rlk";

                   if (File.Exists(file))
                   {
                       string[] lines = _ReadPlanLines(file);

                       if (lines != null)
                       {
                           List<string> referenceXml = new List<string>(lines);
                           int i = 0;
                           string itemStart = @"<item url=""" + url + @"""";
                           foreach (string line in referenceXml)
                           {
                               if (line.ToUpper().StartsWith(itemStart.ToUpper()))
                               {
                                   break;
                               }
                               i++;
                           }
                           if (i < referenceXml.Count)
                           {
                               string referenceLink = string.Format(@"<item url=""{0}"" name=""{1}"" link=""{2}"" tag=""{3}""/>",
                                                                              url,
                                                                              newName,
                                                                              newLink,
                                                                              newTag);
                               referenceXml.RemoveAt(i);
                               referenceXml.Insert(i, referenceLink);
                               _WriteLine(file, referenceXml.ToArray());
                               return true;
                           }
                       }
                   }
               }
           }
           catch {
           }
           return false;
       }

       public bool Write(string url, string name, string link,string tag)
       {
           try 
           {

               string directory = m_CurrentDirectory + @"\Data\PRI\GEN";

               if (!Directory.Exists(directory))
               {
                   Directory.CreateDirectory(directory);
               }

               if (Directory.Exists(directory))
               {
                   string file = directory + @"\ALL.rlk";
                   string tabName = Functions.GetLibShort(tag);
                   string referenceLink = string.Format(@"<item url=""{0}"" name=""{1}"" link=""{2}"" tag=""{3}""/>",url,name,link,tag);
                   string openDocument = string.Format(@"<document name=""{0}"">", tabName);                   
                   string closeDocument = @"</document>";
             

                   if (File.Exists(file))
                   {
                       string[] lines = _ReadPlanLines(file);

                       if (lines != null)
                       {
                           List<string> referenceXml = new List<string>(lines);
                           int i = 0;
                           foreach (string line in referenceXml)
                           {
                               if (line.ToUpper() == openDocument.ToUpper())
                               {
                                   break;
                               }
                               i++;
                           }
                           if (i < referenceXml.Count)
                           {
                               referenceXml.Insert(i+1, referenceLink);
                           }
                           else
                           {
                               referenceXml.Insert(referenceXml.Count - 2, closeDocument);
                               referenceXml.Insert(referenceXml.Count - 2, referenceLink);
                               referenceXml.Insert(referenceXml.Count - 2, openDocument);
                           }

                           _WriteLine(file, referenceXml.ToArray());
                       }
                   }
                   else
                   {
                       FileStream fs = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Write);
                       using (StreamWriter writer = new StreamWriter(fs, Encoding.UTF8))
                       {
                           string xmlHeader = @"<?xml version=""1.0"" encoding=""utf-8""?>";
                           writer.WriteLine(xmlHeader);
                           string openAll = string.Format(@"<all>");
                           writer.WriteLine(openAll);
                           writer.WriteLine(openDocument);
                           writer.WriteLine(referenceLink);
                           writer.WriteLine(closeDocument);
                           string closeAll = @"</all>";
                           writer.WriteLine(closeAll);
                           writer.Close();
                       }
                   }

                   return true;
               }
           }
           catch { }
           return false;
       }

       public bool Remove(string url)
       {
           try
           {

               string directory = m_CurrentDirectory + @"\Data\PRI\GEN";

               if (!Directory.Exists(directory))
               {
                   Directory.CreateDirectory(directory);
               }

               if (Directory.Exists(directory))
               {
                   string file = directory + @"\ALL.rlk";

                   if (File.Exists(file))
                   {
                       string[] lines = _ReadPlanLines(file);

                       if (lines != null)
                       {
                           List<string> referenceXml = new List<string>(lines);                          
                           string referenceLink = string.Format(@"<item url=""{0}""",url);
                           for (int i = 0; i < referenceXml.Count; i++)
                           {
                               string line = referenceXml[i];
                               if (line.ToUpper().StartsWith(referenceLink.ToUpper()))
                               {
                                   referenceXml.RemoveAt(i);
                                   break;
                               }                               
                           }
                           _WriteLine(file, referenceXml.ToArray());
                       }
                       return true;
                   }
               }                
           }
           catch { }
           return false;
       }
   }
}
