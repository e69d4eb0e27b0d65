/*
 * Treats an XML settings file as a two-level store. Elements directly under the root are sections,
 * their child elements are keys, and a key's text is its value. OpenXmlFile must run first,
 * because it sets the path and loads the document that every other method uses. Changes stay in
 * memory until SaveXmlFile, CreateRootSection or Close writes the whole document back. Open and
 * Close log the path relative to MyGlobal.SettingDir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public class XMLFileClass : IDisposable
    {
        XmlDocument xmldoc;
        XmlNode RootNode;
        string _xmlFileName;

        void IDisposable.Dispose()
        {
            Dispose();
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// 開啟XmlFile
        /// </summary>
        /// <param name="_localDirectory">Xml檔所在目錄</param>
        /// <param name="_fileName">Xml檔名</param>
        public bool OpenXmlFile(string _localDirectory, string _fileName)
        {
            // The path and an empty document are set before the existence check. After a false
            // return, CreateRootSection can therefore still build and save a new file at that
            // path.
            _xmlFileName = Path.Combine(_localDirectory, _fileName);

            xmldoc = new XmlDocument();

            if (File.Exists(_xmlFileName) == false)
            {
                LogClass.LOG(LogClass.LogType.Error, "Can not find XmlFile " + new System.Uri(MyGlobal.SettingDir).MakeRelativeUri(new System.Uri(_xmlFileName)));
                return false;
            }

            xmldoc.Load(_xmlFileName);
            RootNode = xmldoc.DocumentElement;

            LogClass.LOG(LogClass.LogType.Normal, "Open XmlFile " + new System.Uri(MyGlobal.SettingDir).MakeRelativeUri(new System.Uri(_xmlFileName)));
            return true;
        }

        /// <summary>
        /// 關閉XmlFile 並存檔
        /// </summary>
        public void Close()
        {
            // Writes only when the file already exists on disk, so a document whose file is
            // missing is not saved by Close or Dispose.
            if (File.Exists(_xmlFileName) == false)
                return;
            SaveXmlFile();
        
            LogClass.LOG(LogClass.LogType.Normal, "Close XmlFile " + new System.Uri(MyGlobal.SettingDir).MakeRelativeUri(new System.Uri(_xmlFileName)));
        }
        /// <summary>
        /// 新增一個最上層區間
        /// </summary>
        /// <param name="rootSection">區間名稱</param>
        public void CreateRootSection(string rootSection)
        {
            // Needs an empty document, because XmlDocument throws on a second declaration or root
            // element.
            xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null));
            xmldoc.AppendChild(xmldoc.CreateElement(rootSection));
            RootNode = xmldoc.DocumentElement;
            SaveXmlFile();
        }

        /// <summary>
        /// 儲存檔案
        /// </summary>
        public void SaveXmlFile()
        {
            if (_xmlFileName != null)
            {
                // Overwrites the file as UTF-8 without a byte order mark, matching the UTF-8
                // declaration that CreateRootSection writes.
                using (StreamWriter sw = new StreamWriter(_xmlFileName, false, new UTF8Encoding(false)))
                {
                    xmldoc.Save(sw);
                }
            }
        }
        /// <summary>
        /// 設置key的value(range = value)
        /// </summary>
        /// <param name="Section">區間</param>
        /// <param name="Key">鍵</param>
        /// <param name="Value">值</param>
        public void SetKeyString(string Section, string Key, string Value)
        {
            // Missing section and key elements are created; InnerText escapes markup characters in
            // Value.
            XmlNode sectionNode = SearchNodeCreate(RootNode, Section);
            XmlNode keyNode = SearchNodeCreate(sectionNode, Key);
            keyNode.InnerText = Value;
        }

        /// <summary>
        /// 設置key的value(range = "<![CDATA["value]]>"")
        /// </summary>
        /// <param name="Section">區間</param>
        /// <param name="Key">鍵</param>
        /// <param name="Value">值</param>
        public void SetKeyStringCData(string Section, string Key, string Value)
        {
            XmlNode sectionNode = SearchNodeCreate(RootNode, Section);
            XmlNode keyNode = SearchNodeCreate(sectionNode, Key);

            var tmp = xmldoc.CreateCDataSection(Value);
            // Replaces the key's existing children with one CDATA node, whose raw text
            // GetKeyString's InnerText returns.
            keyNode.InnerXml = tmp.OuterXml;
        }
        /// <summary>
        /// 取得key的value
        /// </summary>
        /// <param name="Section">區間</param>
        /// <param name="Key">鍵</param>
        /// <returns>valuse</returns>
        public string GetKeyString(string Section, string Key)
        {
            // Returns null when the section or key is missing; an existing empty key gives an
            // empty string.
            XmlNode sectionNode = SearchNode(RootNode, Section);
            if (sectionNode == null)
                return null;
            XmlNode keyNode = SearchNode(sectionNode, Key);
            if (keyNode == null)
                return null;
            return keyNode.InnerText;
        }
        /// <summary>
        /// 取得key的value
        /// </summary>
        /// <param name="Section">區間</param>
        /// <param name="Key">鍵</param>
        /// <param name="Default">預設值</param>
        /// <returns>value</returns>
        public string GetKeyString(string Section, string Key, string Default)
        {
            // Same lookup as the two-argument overload, but returns Default instead of null.
            XmlNode sectionNode = SearchNode(RootNode, Section);
            if (sectionNode == null)
                return Default;
            XmlNode keyNode = SearchNode(sectionNode, Key);
            if (keyNode == null)
                return Default;
            return keyNode.InnerText;
        }
        /// <summary>
        /// 取得區間內key的列表
        /// </summary>
        /// <param name="Section">區間</param>
        /// <returns>key[]</returns>
        public string[] GetAllKeysInSection(string Section)
        {
            XmlNode sectionNode = SearchNode(RootNode, Section);
            if (sectionNode == null)
                return null;
            List<string> temp = new List<string>();
            // Lists every child node's Name, so non-element children such as comments show up
            // under names like #comment.
            foreach (XmlNode node in sectionNode.ChildNodes)
            {
                temp.Add(node.Name);
            }
            return temp.ToArray();
        }
        /// <summary>
        /// 取的檔案內區間的列表
        /// </summary>
        /// <returns>string[]</returns>
        public string[] GetAllSectionInFile()
        {
            List<string> temp = new List<string>();
            foreach (XmlNode node in RootNode.ChildNodes)
            {
                temp.Add(node.Name);
            }
            return temp.ToArray();
        }
        /// <summary>
        /// 刪除區間內的key值
        /// </summary>
        /// <param name="Section">區間</param>
        /// <param name="Key">鍵</param>
        public void DeleteKey(string Section, string Key)
        {
            XmlNode sectionNode = SearchNode(RootNode, Section);
            if (sectionNode == null)
                return;
            XmlNode keyNode = SearchNode(sectionNode, Key);
            if (keyNode == null)
                return;
            // SearchNode stops at the first match, so only the first key with this name is removed
            // and any duplicates remain.
            sectionNode.RemoveChild(keyNode);
        }
        /// <summary>
        /// 刪除整個區間及其所有key
        /// </summary>
        /// <param name="Section">區間</param>
        public void DeleteAllKeysInSection(string Section)
        {
            XmlNode sectionNode = SearchNode(RootNode, Section);
            if (sectionNode == null)
                return;
            // Removes the section element itself together with all its keys.
            RootNode.RemoveChild(sectionNode);
        }
        /// <summary>
        /// Returns the first child with the name, or appends a new empty element when there is
        /// none, so repeated calls do not add duplicates.
        /// </summary>
        private XmlNode SearchNodeCreate(XmlNode ParentNode, string Name)
        {
            foreach (XmlNode node in ParentNode.ChildNodes)
            {
                if (node.Name == Name)
                    return node;
            }
            XmlNode newNode = xmldoc.CreateElement(Name);
            ParentNode.AppendChild(newNode);

            return newNode;
        }
        /// <summary>
        /// Lookup without creating: the first matching child wins, and null is returned when there
        /// is none.
        /// </summary>
        private XmlNode SearchNode(XmlNode ParentNode, string Name)
        {
            foreach (XmlNode node in ParentNode.ChildNodes)
            {
                if (node.Name == Name)
                    return node;
            }
            return null;
        }
    }
}
