/*
 * Fills TextMesh and UI Text fields from an XML TextAsset in Resources/Lokalizacija, named by the
 * "jezik" preference. It falls back to local_en when no asset of that name loads. Values are taken
 * by child-node position under the document's first node, so every XML file must keep the same
 * node order.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Xml;
using UnityEngine.UI;


public class Lokalizacija : MonoBehaviour {

    public TextMesh[] Tekstovi;
    private TextAsset aset;
    public Text watchVideoText;
    public Text watchVideo;
    public Text watchVi;
    public Text watchVid;
    public Text watchVide;

    // Use this for initialization
    void Start () {

        Lokalizuj();

    }

    private void Lokalizuj()
    {
        string jezik = PlayerPrefs.GetString("jezik");
        aset = Resources.Load("Lokalizacija/" + jezik) as TextAsset;
        if(aset == null)    // ucitano engleski ukoliko null
        {
            aset = Resources.Load("Lokalizacija/local_en") as TextAsset;
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(aset.ToString());
        // FirstChild is the root element only when no XML declaration or comment comes before it.
        XmlNode root = xmlDoc.FirstChild;

        // Tekstovi entries 1, 2 and 8 are not set here, and their text reaches SrediArapski
        // unchanged.
        Tekstovi[0].text = root.ChildNodes[0].InnerText;    // Naslov pocetnog dugmeta za jezik
        Tekstovi[3].text = root.ChildNodes[1].InnerText;
        Tekstovi[4].text = root.ChildNodes[27].InnerText;
        Tekstovi[5].text = root.ChildNodes[5].InnerText;
        Tekstovi[6].text = root.ChildNodes[6].InnerText;
        Tekstovi[7].text = root.ChildNodes[7].InnerText;
        Tekstovi[9].text = root.ChildNodes[9].InnerText;    // Naslov pri pozivanju dugmeta Uu Please dress up dinah
        Tekstovi[10].text = root.ChildNodes[10].InnerText;  // Naslov pri pozivanju dugmeta  Great Job
        Tekstovi[11].text = root.ChildNodes[11].InnerText;  // Naslov pri pozivanju dugmeta  Lets Make Up together
        Tekstovi[12].text = root.ChildNodes[29].InnerText;  // Naslov pri pozivanju dugmeta  continue



        watchVideoText.text = root.ChildNodes[30].InnerText;
        watchVideo.text = root.ChildNodes[31].InnerText;
        watchVi.text = root.ChildNodes[32].InnerText;
        watchVid.text = root.ChildNodes[33].InnerText;
        watchVide.text = root.ChildNodes[34].InnerText;


        if (jezik == "local_ar")
        {
            SrediArapski();
        }
    }
    
    /// <summary>
    /// Reverses the characters of every TextMesh in Tekstovi, so "abc" becomes "cba". The
    /// watchVideo Text fields are left as loaded, and running the method twice restores the
    /// original order.
    /// </summary>
    public void SrediArapski()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
             string tekst = Tekstovi[i].text;
            Tekstovi[i].text = string.Empty;
            for (int j = 0; j < tekst.Length; j++)
            {
                Tekstovi[i].text += tekst[tekst.Length - j - 1];
            }
        }
    }
}
