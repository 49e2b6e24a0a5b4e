/*
 * Builds a fixed list of climbing routes, each with up to four overlay textures picked by name
 * from the textures array, and draws a GUI for choosing a route and toggling its overlays.
 * Choosing a route copies its textures into every child material under rockMeshParent, shows or
 * hides the matching beta child objects, and for any entry but the last asks the OrbitCamera2 to
 * fly to that route's view point. Start must run before OnGUI, because routes, routeNames and cam
 * are filled there.
 */
using UnityEngine;
using System.Collections.Generic;

public class Main : MonoBehaviour {

	public Transform rockMeshParent; //rock with an attached mesh component that has a bouldering route texture (as "_Overlay")
	private OrbitCamera2 cam;
	public float defaultAlpha = 0.6f;
	public Texture2D[] textures;
	/// <summary>
	/// The constructor splits a name like "Mumbo 6a" on spaces and keeps "Mumbo" as the key used
	/// for texture lookup and beta matching, while the full string is what the list shows. tex and
	/// texNames are parallel lists in a fixed order (route line, excluded area, start holds, beta),
	/// and that order matches toggles and the _Overlay to _Overlay4 slots.
	/// </summary>
	private class RouteInfo{
		public string name;
		public string nameShown;
		public Vector3 defaultViewPoint;
		public List<Texture2D> tex = new List<Texture2D>();
		public List<string> texNames = new List<string>();
		public RouteInfo(string name, Texture2D[] textures, Vector3 defaultViewPoint)
		{
			string[] nameParts = name.Split(new char[]{' '});
			string nameNoGrade = nameParts[0];
			nameShown = name;
			this.name = nameNoGrade;
			this.defaultViewPoint = defaultViewPoint;
			tex.Add(findTexture(nameNoGrade+"_rou", textures));
			texNames.Add("route line");
			tex.Add(findTexture(nameNoGrade+"_ex", textures));
			texNames.Add("excluded area");
			tex.Add(findTexture(nameNoGrade+"_sta", textures));
			texNames.Add("start holds");
			// A route may have no beta texture, so no error is logged and null is stored; OnGUI
			// then keeps _Overlay4Alpha at 0.
			tex.Add(findTexture(nameNoGrade+"_beta", textures, false));
			texNames.Add("beta");
		}
		/// <summary>
		/// Matching is by substring, so the first non-null texture in array order whose name
		/// contains the key wins.
		/// </summary>
		public static Texture2D findTexture(string key, Texture2D[] textures, bool errorIfNotFound = true)
		{
			foreach(var t in textures)
			{
				if(t!=null)
				if(t.name.Contains(key))
					return t;
			}
			if(errorIfNotFound)
				Debug.LogError("Texture not found with key "+key);
			return null;
		}
	}
	List<RouteInfo> routes;
	private string[] routeNames;
	private int currentIdx;
	/// <summary>
	/// One flag per entry of tex, in the same order; only the route line starts switched on.
	/// </summary>
	private bool[] toggles = new bool[]{true,false,false,false};
    private bool showList;
    private int listEntry;
	private bool showBeta;
	private bool showAll;



	void Awake()
	{
	}

	 void Start ()
	{
		routes = new List<RouteInfo>();
		routes.Add(new RouteInfo("Mumbo 6a",textures,new Vector3(-2.54f,2.63f,6.940f)));
		routes.Add(new RouteInfo("Munat 7a",textures,new Vector3( 7.66f,1.85f,2.02f)));
		routes.Add(new RouteInfo("Pippeli 6a+",textures,new Vector3( -8.66f,2.32f,-2.1f)));		
		routes.Add(new RouteInfo("Pippeli_ext 6b",textures,new Vector3( -8.66f,2.32f,-2.1f)));		
		routes.Add(new RouteInfo("Peppu 7a+",textures,new Vector3( 6.8f,1.23f,-2.85f)));
		routes.Add(new RouteInfo("Platoon 6c",textures,new Vector3(6.23f,1.5f,4.0f)));
		routes.Add(new RouteInfo("Simplemind 6a+",textures,new Vector3( -6.08f,1.09f,4.25f)));   
		routes.Add(new RouteInfo("Yhna 5+",textures,new Vector3( -7.04f,2.33f,2.31f)));   
		routes.Add(new RouteInfo("Aftereight 7a+",textures,new Vector3( -0.98f,3.03f,-7.28f)));
		routes.Add(new RouteInfo("ext_pen_ext 6c",textures,new Vector3( -6.37f,3.02f,-5.39f)));		
		// "All" must stay last, because Start and OnGUI treat the last index as the
		// show-everything entry.
		routes.Add(new RouteInfo("All",textures,new Vector3( -2.16f,3.03f,-7.02f)));

		// currentIdx is still 0 here, so the first route's textures go on first; the call after
		// currentIdx is set replaces them with the "All" textures.
		updateTextures();
		
		cam = GameObject.Find("Main Camera").GetComponent<OrbitCamera2>();
		
		routeNames = new string[routes.Count];
		for(int i=0;i<routes.Count;i++)
			routeNames[i] = routes[i].nameShown;
		currentIdx = routes.Count-1;

		showAll = true;

		updateTextures();
		updateBetas();
	}

	/// <summary>
	/// Renderer.material returns each renderer's own material instance, so every child mesh is
	/// given all four textures.
	/// </summary>
	void updateTextures()
	{
		foreach (Transform childTransform in rockMeshParent)
		{
			Material mat = childTransform.GetComponent<MeshRenderer>().material;
			mat.SetTexture("_Overlay", routes[currentIdx].tex[0]);
			mat.SetTexture("_Overlay2", routes[currentIdx].tex[1]);
			mat.SetTexture("_Overlay3", routes[currentIdx].tex[2]);
			mat.SetTexture("_Overlay4", routes[currentIdx].tex[3]);
		}
	}
	void Update ()
	{

	}

	/// <summary>
	/// Only children whose names contain "Beta" are touched. Each one is active only when showBeta
	/// is on and either all routes are shown or its name contains the current key, so with "Platoon
	/// 6c" selected only Platoon betas appear.
	/// </summary>
	void updateBetas()
	{
		Transform betasParent = GameObject.Find("kivi ja ukot").transform; //game object in which the betas are stored as child objects
		foreach (Transform childTransform in betasParent)
		{
			if(childTransform.name.Contains("Beta"))
			{
				if(showAll || (childTransform.name.Contains(routes[currentIdx].name)) )
					childTransform.gameObject.SetActive(showBeta);
				else
					childTransform.gameObject.SetActive(false);
			}
		}
	}

	void OnGUI()
	{
		// A column 160 pixels wide, 20 pixels in from the right and top edges.
		GUILayout.BeginArea(new Rect(Screen.width-160-20, 20, 160, Screen.height-50));
		int res = GUILayout.SelectionGrid(currentIdx,routeNames,1);
		if(res != currentIdx)
		{
			currentIdx = res;
			// The last index is "All": the camera stays where it is and every beta may show.
			if(currentIdx<routes.Count-1)
			{
				cam.flyTo(routes[currentIdx].defaultViewPoint);
				showAll = false;
			}
			else
				showAll = true;
			updateTextures();
			updateBetas();
		}
		for(int i=0;i<toggles.Length;i++)
		{
			// The excluded-area toggle is hidden for "All", but its stored value still sets
			// _Overlay2Alpha below.
			if(i!=1 || !showAll)
				toggles[i] = GUILayout.Toggle(toggles[i],"Show "+routes[currentIdx].texNames[i]);
		}
		// showBeta follows toggle 3, and updateBetas runs only when it changes.
		bool newShowBeta = toggles[3];
		if(newShowBeta != showBeta)
		{
			showBeta = newShowBeta;
			updateBetas();
		}

		GUILayout.EndArea();

		// Every OnGUI call rewrites each overlay's alpha, giving switched-on overlays defaultAlpha
		// and the rest 0.
		foreach (Transform childTransform in rockMeshParent)
		{
			Material mat = childTransform.GetComponent<MeshRenderer>().material;
			if(toggles[0])
				mat.SetFloat("_OverlayAlpha", defaultAlpha);
			else
				mat.SetFloat("_OverlayAlpha", 0);
			if(toggles[1])
				mat.SetFloat("_Overlay2Alpha", defaultAlpha);
			else
				mat.SetFloat("_Overlay2Alpha", 0);
			if(toggles[2])
				mat.SetFloat("_Overlay3Alpha", defaultAlpha);
			else
				mat.SetFloat("_Overlay3Alpha", 0);
			if(toggles[3] && routes[currentIdx].tex[3]!=null)
				mat.SetFloat("_Overlay4Alpha", defaultAlpha);
			else
				mat.SetFloat("_Overlay4Alpha", 0);

		}
	}
}
