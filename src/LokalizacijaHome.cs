/*
 * Fills home-screen labels from a language XML resource named by the saved "jezik" preference,
 * falling back to local_en when none loads. Start runs this once; for local_ar it also reverses
 * every TextMesh string.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.UI;

public class LokalizacijaHome : MonoBehaviour {
	public TextMesh[] Tekstovi; // for arabic translation

	public Text quitText;
	public Text getAllText;
	public Text fullVersionText;
	public Text takePhotoText;
	public Text dressUpText;
	public Text makeUpText;
	public Text rateText;

	private TextAsset aset;

	void Start () {
		Lokalizuj();
	}

	void Lokalizuj () {
		string setljezik = PlayerPrefs.GetString("jezik");

		aset = (TextAsset)Resources.Load("Lokalizacija/"+setljezik);
		if(!aset){
			aset = (TextAsset)Resources.Load("Lokalizacija/local_en");
		}
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(aset.ToString());
		XmlNode root = doc.FirstChild;
		
		// Entries are picked by child position, so reordering the XML changes which text each
		// label gets.
		quitText.text = root.ChildNodes[17].InnerText;
		getAllText.text = root.ChildNodes[15].InnerText;
		fullVersionText.text = root.ChildNodes[16].InnerText;
		rateText.text = root.ChildNodes[28].InnerText;

		if(setljezik == "local_ar"){
			SrediArapski();
		}
	}

	public void SrediArapski () {
		for(int i = 0; i< Tekstovi.Length; i++){
			string tekst = Tekstovi[i].text;
			Tekstovi[i].text = string.Empty;
			// Appends characters last to first, so "abc" becomes "cba".
			for(int j = 0; j< tekst.Length; j++){
				Tekstovi[i].text+= tekst[tekst.Length-j-1];
			}
		}
	}
}
