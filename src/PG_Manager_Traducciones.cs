/*
 * Picks the translation text for the device language once, in Awake, and exposes it as an array of
 * lines. Each supported language has an Inspector slot that holds a TextAsset, and
 * Application.systemLanguage selects the slot. An empty slot, an unlisted language or Unknown
 * falls back to the English asset. The chosen text is split on newline characters into the static
 * lineasTextoMotorMultilenguaje, which other code can read without a reference to this component.
 * English must be assigned: without it Awake logs a warning, asks the application to quit and
 * returns before the array is filled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PG_Manager_Traducciones : MonoBehaviour
{ 
	/// <summary>
	/// Language reported by the platform, read once in Awake and used only to pick a branch in the
	/// chain below.
	/// </summary>
	SystemLanguage idiomaSistema;
	/// <summary>
	/// Full text of the selected asset before splitting; it is reassigned on every Awake.
	/// </summary>
	string textoElegido;

	//IMPORTANTE INGLES - OBLIGATORIO PONERLO EN EL ADMINISTRADOR DE TRADUCCIONES

	public TextAsset Afrikaans;     //afrikaans
	public TextAsset Arabic;     //arabic
	public TextAsset Basque;     //basque
	public TextAsset Belarusian;      //belarusian
	public TextAsset Bulgarian;      //bulgarian
	public TextAsset Catalan;      // catalan 
	public TextAsset Chinese;     //Chinese 
	public TextAsset Czech;      //czech
	public TextAsset Danish;      //danish
	public TextAsset Dutch;       //dutch 
	/// <summary>
	/// The one required slot. Every fallback path reads English.text, so a null here would throw,
	/// and the check at the top of Awake catches that case first.
	/// </summary>
	public TextAsset English;      //english 
	public TextAsset Estonian;     //estonian
	public TextAsset Faroese;     //faroese
	public TextAsset Finnish;      //finnish
	public TextAsset French;       //french 
	public TextAsset German;     //german 
	public TextAsset Greek;       //greek 
	public TextAsset Hebrew;       //hebrew 
	/// <summary>
	/// Read by the SystemLanguage.Hungarian branch. Renaming this serialized field loses the asset
	/// assigned to it in the Inspector.
	/// </summary>
	public TextAsset Hugarian;    //hugarian 
	public TextAsset Icelandic;    //icelandic 
	public TextAsset Indonesian;     //indonesian 
	public TextAsset Italian;     //italian 
	public TextAsset Japanese;       //japanese
	public TextAsset Korean;      //korean 
	public TextAsset Latvian;       //latvian
	public TextAsset Lithuanian;       //lithuanian
	public TextAsset Norwegian;        //norwegian
	public TextAsset Polish;       //polish
	public TextAsset Portuguese;        //Portuguese 
	public TextAsset Romanian;       //romanian 
	public TextAsset Russian;       //russian
	public TextAsset SerboCroatian;       //serbocroatian
	public TextAsset Slovak;        //slovak
	public TextAsset Slovenian;        //slovenian
	public TextAsset Spanish;        //spanish 
	public TextAsset Swedish;       //swedish
	public TextAsset Thai;       //thai
	public TextAsset Turkish;        //turkishs
	public TextAsset Ukrainian;        //ukrainian 
	public TextAsset Unknown;        //unknown
	public TextAsset Vietnamese;        //vietnamese

	/// <summary>
	/// Static so readers need no reference to this component. Unity runs every Awake in a scene
	/// before any Start, so code that reads it from Start sees it filled. It is not assigned when
	/// English is missing, and a second instance overwrites it.
	/// </summary>
	public static string[] lineasTextoMotorMultilenguaje;

	private void Awake()
	{
		// Checked first because every fallback below dereferences English.
		if (English == null)
		{
			Debug.LogWarning("IMPORTANTE --- EL IDIOMA INGLES ES OBLIGATORIO ASIGNARLO AL ADMINISTRADOR DE IDIOMAS CHAVAL");
			// Quit does not stop this method and is ignored in the Editor, so the return is what
			// keeps the branches below from dereferencing the null English asset.
			Application.Quit();
			
			return;

		}

		// Read only here, so a change of device language takes effect on the next Awake.
		idiomaSistema = Application.systemLanguage;

		//CUANDO PRESIONAS ENCENDER JUEGO PIDE EL LENGUAJE QUE HAY EN EL SISTEMA Y CARGA EL IDIOMA CORRESPONDIENTE

		if (idiomaSistema == SystemLanguage.Afrikaans)
		{
			// Each branch uses the matching asset when it is assigned and English otherwise; for
			// example, a French device with the French slot empty gets English.text.
			if (Afrikaans != null) { textoElegido = Afrikaans.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Arabic)
		{
			if (Arabic != null) { textoElegido = Arabic.text; }
			else { textoElegido = English.text; }

		}
		else if (idiomaSistema == SystemLanguage.Basque)
		{
			if (Basque != null) { textoElegido = Basque.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Belarusian)
		{
			if (Belarusian != null) { textoElegido = Belarusian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Bulgarian)
		{
			if (Bulgarian != null) { textoElegido = Bulgarian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Catalan)
		{
			if (Catalan != null) { textoElegido = Catalan.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Chinese)
		{
			if (Chinese != null) { textoElegido = Chinese.text; }
			else { textoElegido = English.text; }
		}

		else if (idiomaSistema == SystemLanguage.ChineseSimplified)
		{
			// Simplified and Traditional both map to the single Chinese asset, so all Chinese
			// variants get the same text.
			if (Chinese != null) { textoElegido = Chinese.text; }
			else { textoElegido = English.text; }
		}

		else if (idiomaSistema == SystemLanguage.ChineseTraditional)
		{
			if (Chinese != null) { textoElegido = Chinese.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Czech)
		{
			if (Czech != null) { textoElegido = Czech.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Danish)
		{
			if (Danish != null) { textoElegido = Danish.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Dutch)
		{
			if (Dutch != null) { textoElegido = Dutch.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.English)
		{
			// No null check is needed here because English was verified at the top.
			textoElegido = English.text;


		}
		else if (idiomaSistema == SystemLanguage.Estonian)
		{
			if (Estonian != null) { textoElegido = Estonian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Faroese)
		{
			if (Faroese != null) { textoElegido = Faroese.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Finnish)
		{
			if (Finnish != null) { textoElegido = Finnish.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.French)
		{
			if (French != null) { textoElegido = French.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.German)
		{
			if (German != null) { textoElegido = German.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Greek)
		{
			if (Greek != null) { textoElegido = Greek.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Hebrew)
		{
			if (Hebrew != null) { textoElegido = Hebrew.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Hungarian)
		{
			// The Hungarian system language reads the field spelled Hugarian.
			if (Hugarian != null) { textoElegido = Hugarian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Icelandic)
		{
			if (Icelandic != null) { textoElegido = Icelandic.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Indonesian)
		{
			if (Indonesian != null) { textoElegido = Indonesian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Italian)
		{
			if (Italian != null) { textoElegido = Italian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Japanese)
		{
			if (Japanese != null) { textoElegido = Japanese.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Korean)
		{
			if (Korean != null) { textoElegido = Korean.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Latvian)
		{
			if (Latvian != null) { textoElegido = Latvian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Lithuanian)
		{
			if (Lithuanian != null) { textoElegido = Lithuanian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Norwegian)
		{
			if (Norwegian != null) { textoElegido = Norwegian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Polish)
		{
			if (Polish != null) { textoElegido = Polish.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Portuguese)
		{
			if (Portuguese != null) { textoElegido = Portuguese.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Romanian)
		{
			if (Romanian != null) { textoElegido = Romanian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Russian)
		{
			if (Russian != null) { textoElegido = Russian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.SerboCroatian)
		{
			if (SerboCroatian != null) { textoElegido = SerboCroatian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Slovak)
		{
			if (Slovak != null) { textoElegido = Slovak.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Slovenian)
		{
			if (Slovenian != null) { textoElegido = Slovenian.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Spanish)
		{
			if (Spanish != null) { textoElegido = Spanish.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Swedish)
		{
			if (Swedish != null) { textoElegido = Swedish.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Thai)
		{
			if (Thai != null) { textoElegido = Thai.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Turkish)
		{
			if (Turkish != null) { textoElegido = Turkish.text; }
			else { textoElegido = English.text; }


		}
		else if (idiomaSistema == SystemLanguage.Ukrainian)
		{
			if (Ukrainian != null) { textoElegido = Ukrainian.text; }
			else { textoElegido = English.text; }
		}
		else if (idiomaSistema == SystemLanguage.Unknown)
		{
			// Unknown gets English directly, even when the Unknown slot is assigned.
			textoElegido = English.text;

		}
		else if (idiomaSistema == SystemLanguage.Vietnamese)
		{
			if (Vietnamese != null) { textoElegido = Vietnamese.text; }
			else { textoElegido = English.text; }


		}
		else
		{
			// Catches any language with no branch above, so textoElegido is always assigned before
			// the split.
			textoElegido = English.text;
		}



		// Every branch assigns, so this applies only when the chosen asset's text is itself null.
		// The split that follows breaks only on '\n': "A\nB\n" gives ["A","B",""], and Windows
		// line endings leave a trailing '\r' on each line.
		if( textoElegido == null) {textoElegido = English.text;}

		//DEVUELVE EL TEXTO DE LA LISTA

		lineasTextoMotorMultilenguaje = textoElegido.Split('\n');

		
	}
}
