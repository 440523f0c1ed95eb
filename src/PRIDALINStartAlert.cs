/*
 * A single persistent popup that promotes one AssignedElement with a title, a message and two
 * labelled buttons. Show copies texts and colours from the element and, only when
 * PRIDALINPromotionV2 reports promotional input disabled, enables it on ThisCamera, activates the
 * object and slides CommonParent down from y=8 to y=0. Close slides it back up and deactivates it;
 * Action does the same and also opens the element's processed store link. CanInteract is false
 * while either slide runs, so Close and Action are ignored until it ends.
 */
using UnityEngine;
using System.Collections;

public class PRIDALINStartAlert : MonoBehaviour {
	public TextMesh Title,Message,No,Yes;
	public Renderer TitleRenderer,ButtonRenderer,MainBGRenderer;
	public float MaxMessageSize;
	public Transform CommonParent;
	public Camera ThisCamera;
	public static PRIDALINStartAlert Instance;
	public PRIDALINPromotionElement AssignedElement;
	private bool CanInteract=true;
	/// <summary>
	/// Runs in the editor and fills empty references by looking up children by fixed names; the
	/// texts and renderers are assigned together, only when Title is still null.
	/// </summary>
	void OnDrawGizmos()
    {
        if (ThisCamera == null)
        {
            ThisCamera = transform.FindChild("Camera").camera;
        }
        if (CommonParent == null)
        {
            CommonParent = transform.FindChild("CommonParent");
        }
        if (Title == null)
        {
            Title = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_Title_Text").GetComponent<TextMesh>();
            Message = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_Message").GetComponent<TextMesh>();
            No = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_No_Btn").FindChild("Label_Text").GetComponent<TextMesh>();
            Yes = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_Yes_Btn").FindChild("Label_Text").GetComponent<TextMesh>();
            TitleRenderer = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_UpperPanel").renderer;
            ButtonRenderer = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_No_Btn").renderer;
            MainBGRenderer = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_BG").renderer;
        }
    }
	void Start() {
		// The first instance becomes Instance and survives scene loads; any later copy destroys
		// itself before reaching that.
		if(Instance==null) {
			Instance=this;
		} else if(Instance!=this) {
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		// Stays hidden until Show activates it.
		gameObject.SetActive(false);
	}
	
	IEnumerator AnimateToShow() {
		CanInteract=false;
		float TimeStarted=Time.time;
		Vector3 StartPoint=new Vector3(0f,8f,-1.651632f);
		CommonParent.localPosition=StartPoint;
		while(Time.time-TimeStarted<1f) {
			// Lerp with t = deltaTime*20 covers a fixed share of the remaining distance each frame
			// (about a third at 60 fps), so it eases in; the loop stops after one second of scaled
			// time.
			CommonParent.localPosition=Vector3.Lerp(CommonParent.localPosition,new Vector3(0f,0f,-1.651632f),Time.deltaTime*20f);
			yield return new WaitForEndOfFrame();
		}
		CanInteract=true;
	}
	
	public void Close() {
		if(CanInteract) {
			StartCoroutine(AnimateToHide());
		}
	}
	
	public void Action() {
		if(CanInteract) {
			// Promotion input is turned off before the URL opens, so no other promotion click is
			// taken meanwhile.
			PRIDALINPromotionV2.Instance.DisablePromotionInteraction();
			StartCoroutine(AnimateToHide());
			Application.OpenURL(PRIDALINPromotionV2.Instance.ProcessLink(AssignedElement.StoreURL));
		}
	}
	
	IEnumerator AnimateToHide() {
		CanInteract=false;
		// Unscaled time makes the loop end after one real second even when the time scale is zero,
		// so the popup is still deactivated.
		float TimeStarted=Time.realtimeSinceStartup;
		Vector3 StartPoint=new Vector3(0f,0f,-1.651632f);
		Vector3 Target=new Vector3(0f,8f,-1.651632f);
		CommonParent.localPosition=StartPoint;
		while(Time.realtimeSinceStartup-TimeStarted<1f) {
			CommonParent.localPosition=Vector3.Lerp(CommonParent.localPosition,Target,Time.deltaTime*20f);
			yield return new WaitForEndOfFrame();
		}
		CanInteract=true;
		PRIDALINPromotionV2.Instance.DisablePromotionInteraction();
		gameObject.SetActive(false);
	}
	
	public void Show() {
		Title.text=AssignedElement.GameName;
		// ButtonText must hold at least two comma-separated parts, each "label_flag"; e.g.
		// "No_0,Yes_1" gives labels "No" and "Yes" with first flag "0".
		string[] ButtonProps=AssignedElement.ButtonText.Split(',');
		string[] Button1=ButtonProps[0].Split('_');
		string[] Button2=ButtonProps[1].Split('_');
		
		No.text=Button1[0];
		Yes.text=Button2[0];
		string FalseBtn="PRIDALINStartAlert_No_Btn";
		string TrueBtn="PRIDALINStartAlert_Yes_Btn";
		// Flag "0" keeps each label's object named after its own button; any other value swaps the
		// two names.
		if(Button1[1]=="0") {
			No.name=FalseBtn;
			Yes.name=TrueBtn;
		} else {
			No.name=TrueBtn;
			Yes.name=FalseBtn;
		}
		// A null message, or one shorter than four characters, gets the default text.
		if(AssignedElement.BackgroundMessage==null || AssignedElement.BackgroundMessage.Length<4) {
			Message.text="FREE for Limited Time!!\nDownload Now?";
		} else {
			try {
				Message.text=AssignedElement.BackgroundMessage;
			} catch {
				
				Message.text="FREE for Limited Time!!\nDownload Now?";
			}
		}
		// A bad colour string throws inside HexToColor; the fallback sets white text and blue
		// panels, but leaves Message's colour unchanged.
		try {
			Title.color=HexToColor(AssignedElement.HeaderTextColor);
			No.color=Yes.color=HexToColor(AssignedElement.ButtonTextColor);
			// sharedMaterial changes the material itself, so every renderer using it changes too.
			TitleRenderer.sharedMaterial.color=HexToColor(AssignedElement.HeaderColor);
			ButtonRenderer.sharedMaterial.color=HexToColor(AssignedElement.ButtonColor);
			MainBGRenderer.sharedMaterial.color=HexToColor(AssignedElement.BackgroundColor);
			Message.color=HexToColor(AssignedElement.BackgroundTextColor);
		} catch(System.Exception ex) {
			print(ex.Message+","+ex.StackTrace);
			Title.color=No.color=Yes.color=Color.white;
			TitleRenderer.sharedMaterial.color=new Color(0f,0f,1f,1f);
			ButtonRenderer.sharedMaterial.color=new Color(0f,0f,1f,1f);
			MainBGRenderer.sharedMaterial.color=new Color(220f/255f,255f/255f,255f/255f,1f);
		}
		// Otherwise the texts are set but the popup stays hidden.
		if(PRIDALINPromotionV2.Instance.IsPromotionalInputDisabled) {
			PRIDALINPromotionV2.Instance.EnablePromotionalInteraction(ThisCamera);
			gameObject.SetActive(true);
			StartCoroutine(AnimateToShow());
		}
	}
	
	/// <summary>
	/// Word-wraps by measuring: each word is appended, and if the mesh's rendered width then
	/// exceeds TextMaxLength, the word moves to a new line.
	/// </summary>
	public void SetText(TextMesh txtMesh,float TextMaxLength) {
        string[] StrArray = txtMesh.text.Split(' ');

        string strFinal = string.Empty;

        for (int i = 0; i < StrArray.Length; i++)
        {
            string str = StrArray[i].Trim();

            if (i == 0)
            {
                strFinal = StrArray[0];
                txtMesh.text = strFinal;
            }

            if (i > 0)
            {
                strFinal = strFinal + " " + str;
                txtMesh.text = strFinal;
            }

            float lineSize = txtMesh.renderer.bounds.size.x;

            if (lineSize > TextMaxLength)
            {
                // Cutting only the word leaves the trailing space, so "a b" that overflows becomes
                // "a \nb".
                strFinal = strFinal.Substring(0, strFinal.Length - str.Length);

                strFinal = strFinal + "\n" + str;
                txtMesh.text = strFinal;
            }
        }
    }
	
	/// <summary>
	/// Skips the first character, treats "000" as black, otherwise reads RRGGBB; e.g. "#FF8000"
	/// gives r=1, g=128/255, b=0, alpha 1 from Color.white.
	/// </summary>
	Color HexToColor(string Hex) {
		Hex = Hex.Substring(1).ToUpper();
		if(Hex=="000") {
			return new Color(0f,0f,0f,1f);
		}
		Color res=Color.white;
		res.r = HexToInt(Hex.Substring(0,2))/255f;
		res.g = HexToInt(Hex.Substring(2,2))/255f;
		res.b = HexToInt(Hex.Substring(4,2))/255f;
		return res;
	}
	
	int HexToInt(string hex) {
		return HexDigitToInt(hex[0]) * 16 + HexDigitToInt(hex[1]);
    }
	
	int HexDigitToInt(char hexChar) {
		if(char.IsDigit(hexChar)) {
			return int.Parse(hexChar.ToString());
		} else {
			// Expects uppercase letters: 'A' gives 10 and 'F' gives 15.
			return (hexChar+10-'A');
		}
	}
}
