/*
 * Holds app configuration as a lazily created singleton: the first read of Instance constructs it
 * and calls Read, and later reads return the same object. Read runs only while playing; it loads
 * the config text asset from Resources and pulls a fixed sequence of strings from it into the
 * public fields. In the editor outside play mode, or when the asset is missing, every field keeps
 * its default: empty strings and version code 1. The price manager is never filled from the file.
 */
using UnityEngine;
using System.IO;

class GameConfData
{
    static GameConfData m_Instance = null;
    public static GameConfData Instance
    {
        get
        {
            if (m_Instance == null)
            {
                // The instance is stored before Read runs, so if Read throws, later accesses get
                // the partly filled object without retrying.
                m_Instance = new GameConfData();
                m_Instance.Read();
            }

            return m_Instance;
        }
    }

    //---------------------------------------------
    public string m_AppName = string.Empty;
    public string m_BundleAndroid = string.Empty;
    public string m_BundleIOS = string.Empty;
    public string m_ItunesID = string.Empty;
    public int m_VersionCode = 1;
    public string m_BundleVersion = string.Empty;
    public string m_Public_key = string.Empty, m_AdMob_iOS = string.Empty, m_AdMob_Android = string.Empty;
    public string m_AppLovin = string.Empty, m_PushwoodAppId = string.Empty, m_PushwoodProjectId = string.Empty;
    public string m_MATadvertiserId = string.Empty, m_MATconversionKey = string.Empty;
    public string m_MatIdAndroid = string.Empty, m_MatIdIOS = string.Empty;
    public string m_AppLovinKey = string.Empty;
    public string m_GoogleAnalytics = string.Empty;
    public string m_AndroidAdMobBanner = string.Empty;
    public string m_AndroidAdMobInter = string.Empty;
    public string m_ExtraLabelShift = string.Empty;
    public PriceManager m_priceManager = new PriceManager();

    void Read()
    {
        TextAsset asset = null;
        if (Application.isPlaying)
        {
            asset = (TextAsset)Resources.Load("config", typeof(TextAsset));
            if (asset != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(asset.bytes))
                {
                    // ReadString expects a 7-bit encoded length prefix before UTF-8 bytes, as
                    // BinaryWriter.Write(string) produces, so the file must list the values in
                    // exactly this order.
                    using (System.IO.BinaryReader binReader = new System.IO.BinaryReader(stream))
                    {
                        m_AppName = binReader.ReadString();
                        m_BundleAndroid = binReader.ReadString();
                        m_BundleIOS = binReader.ReadString();
                        m_ItunesID = binReader.ReadString();
                        // Bundle version comes before version code in the file, unlike the field
                        // order.
                        m_BundleVersion = binReader.ReadString();
                        // A non-numeric value makes int.Parse throw; running out of data throws
                        // EndOfStreamException.
                        m_VersionCode = int.Parse(binReader.ReadString());
                        m_Public_key = binReader.ReadString();
                        m_AdMob_iOS = binReader.ReadString();
                        m_AdMob_Android = binReader.ReadString();
                        m_AppLovin = binReader.ReadString();
                        m_PushwoodAppId = binReader.ReadString();
                        m_PushwoodProjectId = binReader.ReadString();
                        m_MATadvertiserId = binReader.ReadString();
                        m_MATconversionKey = binReader.ReadString();
                        m_MatIdAndroid = binReader.ReadString();
                        m_MatIdIOS = binReader.ReadString();
                        m_AppLovinKey = binReader.ReadString();
                        m_GoogleAnalytics = binReader.ReadString();
                        m_AndroidAdMobBanner = binReader.ReadString();
                        m_AndroidAdMobInter = binReader.ReadString();
                        m_ExtraLabelShift = binReader.ReadString();
                    }
                }
            }
            else
                Debug.Log("------------------------->>> config==null!!!");
        }
    }

}
