/*
 * Holds the stage progress as a list read once from disk. The first inst call creates the manager
 * and loads the file, and later calls share it. Save writes the whole list back over the file as a
 * Stages element with one Stage element per entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// The stage progress, kept in an XML file in Application.persistentDataPath. iClearIndex is the
/// stage to clear next.
/// </summary>
public class XmlStageManager
{
    public class StageInfo
    {
        public int iClearIndex;
    }

    static XmlStageManager m_Inst;

    public List<StageInfo> Stages = new List<StageInfo>();

    public static XmlStageManager inst()
    {
        if (m_Inst == null)
        {
            m_Inst = new XmlStageManager();
            m_Inst.Load();
        }
        return m_Inst;
    }

    string FilePath()
    {
        return Path.Combine(Application.persistentDataPath, "StageData.xml");
    }

    /// <summary>
    /// Without a file the progress starts at stage 1.
    /// </summary>
    public void Load()
    {
        // Cleared first, so loading again replaces the list rather than adding to it.
        Stages.Clear();
        if (!File.Exists(FilePath()))
        {
            Stages.Add(new StageInfo { iClearIndex = 1 });
            return;
        }

        XmlDocument doc = new XmlDocument();
        doc.Load(FilePath());
        foreach (XmlElement node in doc.DocumentElement.GetElementsByTagName("Stage"))
        {
            // A Stage element whose attribute is not a whole number makes Load throw.
            Stages.Add(new StageInfo { iClearIndex = int.Parse(node.GetAttribute("iClearIndex")) });
        }
    }

    public void Save()
    {
        XmlDocument doc = new XmlDocument();
        XmlElement root = doc.CreateElement("Stages");
        doc.AppendChild(root);
        foreach (StageInfo stage in Stages)
        {
            XmlElement node = doc.CreateElement("Stage");
            node.SetAttribute("iClearIndex", stage.iClearIndex.ToString());
            root.AppendChild(node);
        }
        doc.Save(FilePath());
    }
}
