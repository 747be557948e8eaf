/*
 * Keeps the resource version table. ResVerConfigMgr owns one ResFilesConfig, which starts empty,
 * and LoadBaseConfig replaces it with the JSON read from the sandbox version file. After
 * deserializing, each VerResFile in VerResFileList is indexed by its file path into VerResFileDic,
 * which GetVerResFile looks up. On a miss it logs an error. LoadBaseConfig has to run before
 * lookups, because the default table has no entries and every lookup would miss.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;


//把文件信息写到表中
public class ResFilesConfig
{
    public List<ResFilesItem> filesList = new List<ResFilesItem>();

    public Dictionary<string, VerResFile> VerResFileDic = new Dictionary<string, VerResFile>();
    public List<VerResFile> VerResFileList = new List<VerResFile>();


    public int WWWNetVer;
    
    /// <summary>
    /// Returns null when url is not a key. url must match a VerResFile.file exactly, since that is
    /// the key LoadBaseConfig indexes by.
    /// </summary>
    public VerResFile GetVerResFile(string url)
    {
        VerResFile result = null;
        VerResFileDic.TryGetValue(url, out result);
        if(result == null)
            UnityEngine.Debug.LogError("[ResFilesConfig] GetVerResFile null url:" + url);
        return result;
    }
    

}

    
public class ResFilesItem
{
    public string file = string.Empty;
    public string bundleName = string.Empty;
    public string md5 = "";
    public int size = 0;
    public string res = string.Empty;
    public string baseBundleName = string.Empty;
    public string[] resArray = new string[] { };
    public string[] baseBundleArray = new string[] { };

    public string bundleFilePath = string.Empty;
}


public class ResVerConfigMgr
{
    private static ResVerConfigMgr s_instance;
    /// <summary>
    /// Created on first access together with an empty ResFilesConfig, so BaseConfig is non-null
    /// until something assigns it.
    /// </summary>
    public static ResVerConfigMgr Instance
    {
        get
        {
            if(s_instance == null)
            {
                s_instance = new ResVerConfigMgr();
                s_instance.m_BaseConfig = new ResFilesConfig();
            }
            return s_instance;
        }
    }

    public ResFilesConfig BaseConfig
    {
        get { return m_BaseConfig; }
        set { m_BaseConfig = value;  }
    }

    private ResFilesConfig m_BaseConfig;

    //读沙盒中的版本表，没有文件时保持原表
    public void LoadBaseConfig()
    {
        string path = PriveVik.AssetDomain.Sandbox(PriveVik.AssetEnvDefine.VER_CONFIG);
        // With no file in the sandbox, the current table is left unchanged.
        if(!File.Exists(path))
            return;
        // Replaces the whole table, so entries from any earlier table are dropped.
        m_BaseConfig = JsonConvert.DeserializeObject<ResFilesConfig>(File.ReadAllText(path));
        // Rebuilds the path index from the list. If two entries share a file, the later one wins
        // because the indexer overwrites.
        foreach(VerResFile item in m_BaseConfig.VerResFileList)
            m_BaseConfig.VerResFileDic[item.file] = item;
    }


    private List<string> m_SlientList = new List<string>();
    public List<string> SlientList
    {
        get { return m_SlientList; }
        set { m_SlientList = value; }
    }

}

public class VerResFile
{
    public string file = string.Empty; // path
    public string md5 = string.Empty; // md5
    public int size = 0; // file size
}
