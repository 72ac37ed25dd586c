// Plays the part of Unity's player: builds each scene the game opens (the little of Unity's scenes,
// prefabs and animations that the scripts need), runs its frames and feeds it a player's input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Host
{
    /// <summary>
    /// Scene names that Load accepts, each with the script type put on the scene's own object;
    /// CharacterSelect's type is SelectCharacter.
    /// </summary>
    private static readonly Dictionary<string, Type> Scenes = new Dictionary<string, Type>
    {
        { "GameLoader", typeof(GameLoader) }, { "Logo", typeof(Logo) }, { "Menu", typeof(Menu) },
        { "CharacterSelect", typeof(SelectCharacter) }, { "PreLoadLevel", typeof(PreLoadLevel) }, { "Main", typeof(Main) },
        { "LevelResult", typeof(LevelResult) }, { "Buffet", typeof(Buffet) }, { "Store", typeof(Store) }, { "Final", typeof(Final) }
    };

    // The athlete's parts that Charachter.Start finds by name; {0} is the profile's step.
    private static readonly string[] AthleteParts =
    {
        "Athlete1_Body_{0}10", "Athlete1_Arm_L_{0}10", "Athlete1_Arm_R_{0}10", "Athlete1_Arm2_R_{0}10", "Athlete1_Arm2_L_{0}10",
        "Athlete1_Forearm_R_{0}10", "Athlete1_Forearm_L_{0}10", "Athlete1_Forearm2_R_{0}10", "Athlete1_Forearm2_L_{0}10",
        "Athlete1_Head_1", "Athlete1_Short_013", "Athlete1_Shoe_1R", "Athlete1_Shoe_1L", "Ghomghomeh", "Sak"
    };

    /// <summary>
    /// Length of every simulated frame in seconds; wait turns its seconds into frames of this size.
    /// </summary>
    private const float Frame = 0.1f;
    private static readonly Vector3 Center = new Vector3(5, 5, 0);

    private string scene;
    /// <summary>
    /// The scene's five scripts in order: ProfileManager first, so Click can skip it, and the
    /// scene's own script last, where Load and Click look first.
    /// </summary>
    private List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    /// <summary>
    /// Buttons that Click checks by name before calling; a bound button that is not interactable
    /// stops the call.
    /// </summary>
    private Dictionary<string, Button> bound = new Dictionary<string, Button>();

    public Host()
    {
        // Loading a path under Characters/Athlete1/ builds a new athlete named after the path's
        // last part, with no parent; any other path gives an empty object named with the whole
        // path. Both start inactive, and Instantiate's copy keeps that.
        Resources.Prefabs = path => path.StartsWith("Characters/Athlete1/") ? Athlete(path.Substring(path.LastIndexOf('/') + 1), null) : Switched(new GameObject(path), false);
        Resources.Sheets["Buffet/FoodPanel"] = Enumerable.Range(0, 23).Select(i => new Sprite { name = "FoodPanel_" + i }).ToArray();
        Resources.Sheets["Characters/Athlete1/BodySprite1"] = BodySprites().Select(name => new Sprite { name = name }).ToArray();
    }

    public string Scene
    {
        get { return scene; }
    }

    // Opens a scene as Unity loads one: the old scene goes, the new one's scripts Awake, then Start.
    public void Load(string name)
    {
        // An unknown name leaves the current scene and its objects as they are.
        if (!Scenes.ContainsKey(name))
        {
            Console.WriteLine("no scene named " + name);
            return;
        }
        // Destroys every object and drops pending Invokes, so nothing of the old scene gets frames
        // or calls.
        Engine.ClearScene();
        scene = name;
        Console.WriteLine("scene: " + name);
        scripts.Clear();
        bound.Clear();
        // AddComponent wakes each script at once, so Awake runs here before Wire fills its fields;
        // only Start, in the first frame, sees them.
        scripts.Add(new GameObject("ProfileManager").AddComponent<ProfileManager>());
        GameObject coinPanel = new GameObject("CoinPanel");
        scripts.Add(coinPanel.AddComponent<CoinManager>());
        scripts.Add(coinPanel.AddComponent<BuyCoin>());
        scripts.Add(new GameObject("PageEffect").AddComponent<PageEffect>());
        scripts.Add((MonoBehaviour)new GameObject(name).AddComponent(Scenes[name]));
        // All five scripts exist before any is wired, so each shared field finds its script
        // whatever the order.
        foreach (MonoBehaviour script in scripts)
        {
            Wire(script);
        }
        Main main = scripts.Last() as Main;
        if (main != null)
        {
            // A change to progressTime's value calls DoTouchTimeOver.
            main.progressTime.onValueChanged.AddListener(value => main.DoTouchTimeOver());
        }
        SelectCharacter select = scripts.Last() as SelectCharacter;
        if (select != null)
        {
            // The next button starts unusable and is bound as NextButton_Click, so clicking that
            // name does nothing until the script makes it interactable.
            select.nextButton.interactable = false;
            bound["NextButton_Click"] = select.nextButton;
        }
        // The scene's first frame: active behaviours Start, then Update; a scene asked for now
        // loads inside this call.
        Step(Frame, false, false, Center);
    }

    // One command a line: click NAME [ARG], press OBJECT N, swipe up|down|left|right, wait SECONDS, show.
    public void Run(string line)
    {
        // At most three parts, so the argument keeps its spaces: "click SetName Big Bob" gives
        // click, SetName and "Big Bob".
        string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string argument = words.Length > 2 ? words[2] : null;
        if (command == "click" && words.Length > 1)
        {
            Click(words[1], argument);
        }
        else if (command == "press" && words.Length > 2)
        {
            Press(words[1], int.Parse(argument));
        }
        else if (command == "swipe" && words.Length > 1)
        {
            Swipe(words[1]);
        }
        else if (command == "wait" && words.Length > 1)
        {
            // Seconds become whole frames, rounded: wait 2 runs 20 frames, wait 0.04 runs none.
            for (int frames = (int)Math.Round(double.Parse(words[1]) / Frame); frames > 0; frames--)
            {
                Step(Frame, false, false, Center);
            }
        }
        else if (command == "show")
        {
            Show();
        }
        else if (command != "")
        {
            Console.WriteLine("commands: click NAME [ARG], press OBJECT N, swipe up|down|left|right, wait SECONDS, show");
        }
    }

    // What a UI button bound to NAME does: calls the method NAME or sets the property NAME on the scene's
    // scripts, its own first; no button is bound to the ProfileManager. A button that is not interactable
    // does nothing.
    private void Click(string name, string argument)
    {
        Button button;
        // A refused click still runs one frame with a press and release at Center.
        if (bound.TryGetValue(name, out button) && !button.interactable)
        {
            Step(Frame, true, true, Center);
            return;
        }
        // Tries the scene script first, then PageEffect, BuyCoin and CoinManager; ProfileManager
        // and wired child components are never tried.
        foreach (MonoBehaviour script in scripts.Skip(1).Reverse())
        {
            // Only members declared on the script's own class count, so inherited ones such as
            // Invoke never match.
            const BindingFlags Declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            MethodInfo method = script.GetType().GetMethod(name, Declared);
            PropertyInfo property = script.GetType().GetProperty(name, Declared);
            if (method == null && (property == null || !property.CanWrite))
            {
                continue;
            }
            try
            {
                if (method != null)
                {
                    // Every parameter gets the same argument text converted to its type: "click
                    // Buy 3" calls a Buy(int) with 3.
                    method.Invoke(script, method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray());
                }
                else
                {
                    property.SetValue(script, Convert.ChangeType(argument, property.PropertyType));
                }
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the script's own exception with its stack, so Program prints the
                // script's message, not the reflection wrapper's.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            Step(Frame, true, true, Center);
            return;
        }
        Console.WriteLine("nothing to click: " + name);
    }

    // Presses button N (from 1) under an object on screen, such as a Store list.
    private void Press(string name, int number)
    {
        GameObject list = GameObject.Find(name);
        // Buttons come in creation order, the object's own first, then each child's depth first,
        // so press X 3 on a Store list hits XButton3.
        Button[] buttons = list == null ? new Button[0] : list.GetComponentsInChildren<Button>();
        if (number < 1 || number > buttons.Length)
        {
            Console.WriteLine("no button " + number + " on " + name);
            return;
        }
        // The handler is invoked directly, whether or not the button is interactable.
        buttons[number - 1].onClick.Invoke();
        Step(Frame, true, true, Center);
    }

    // A drag across the screen over two frames.
    private void Swipe(string direction)
    {
        // Press at Center in one frame, release 3 units off in the next: swipe left releases at
        // (2, 5, 0); an unknown word releases at Center.
        Vector3 end = Center;
        end.x += direction == "right" ? 3 : direction == "left" ? -3 : 0;
        end.y += direction == "up" ? 3 : direction == "down" ? -3 : 0;
        Step(Frame, true, false, Center);
        Step(Frame, false, true, end);
    }

    private void Show()
    {
        Console.WriteLine("scene: " + scene);
        // FindObjectsOfType skips inactive objects, so only what is on is listed; images and
        // renderers without a sprite are left out.
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine(Named(text) + ": " + text.text);
        }
        foreach (InputField input in Object.FindObjectsOfType<InputField>())
        {
            Console.WriteLine(Named(input) + ": " + input.text);
        }
        foreach (Image image in Object.FindObjectsOfType<Image>().Where(i => i.sprite != null))
        {
            Console.WriteLine(Named(image) + " shows " + image.sprite.name);
        }
        foreach (SpriteRenderer sprite in Object.FindObjectsOfType<SpriteRenderer>().Where(s => s.sprite != null))
        {
            Console.WriteLine(Named(sprite) + " shows " + sprite.sprite.name);
        }
        Console.WriteLine("on: " + string.Join(" ", Object.FindObjectsOfType<GameObject>().Select(o => o.name)));
    }

    private static string Named(Component component)
    {
        // Gives parent/name, or the bare name at the top; a component's name is its object's name
        // when it was attached.
        Transform parent = component.gameObject.transform.parent;
        return (parent == null ? "" : parent.gameObject.name + "/") + component.name;
    }

    // A frame, then what Unity does after it: the arrows' switch animations end in their Stop methods,
    // and the scene a script asked for is loaded.
    private void Step(float seconds, bool press, bool release, Vector3 pointer)
    {
        Engine.RunFrame(seconds, press, release, pointer);
        // Each active behaviour whose type name starts with Arrow has its ArrowAnimation's
        // ArrowStatus read; an odd status means a switch is playing, and status / 2 picks the
        // stop. For ArrowUpDown 3 gives StopDown; for the others 7 gives StopRDown. An even status
        // calls nothing.
        foreach (MonoBehaviour arrow in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.GetType().Name.StartsWith("Arrow")))
        {
            string[] stops = arrow is ArrowUpDown ? new[] { "StopUp", "StopDown" } : new[] { "StopRight", "StopLeft", "StopUp", "StopRDown" };
            int status = ((Animator)arrow.GetType().GetField("ArrowAnimation").GetValue(arrow)).GetInteger("ArrowStatus");
            if (status % 2 == 1 && status / 2 < stops.Length)
            {
                arrow.GetType().GetMethod(stops[status / 2]).Invoke(arrow, null);
            }
        }
        // Read and cleared before loading, so the new scene's first frame doesn't load it again.
        string asked = SceneManager.Asked;
        SceneManager.Asked = null;
        if (asked != null)
        {
            Load(asked);
        }
    }

    // As a scene would: each public field of an engine or game type gets its own new object, named
    // after the field, under its owner; the scene's PageEffect, CoinManager and ProfileManager are shared.
    // As their scenes hold them, the help overlays start off, Buffet's barista and Final's athlete on.
    private void Wire(Component owner)
    {
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            Component shared = scripts.FirstOrDefault(s => s.GetType() == type);
            if (type == typeof(PageEffect) || type == typeof(CoinManager) || type == typeof(ProfileManager))
            {
                field.SetValue(owner, shared);
            }
            else if (type == typeof(Charachter))
            {
                // A Charachter field gets a new athlete named after the field under the owner, on
                // only in Final.
                field.SetValue(owner, Switched(Athlete(field.Name, owner.gameObject.transform), owner is Final).GetComponent<Charachter>());
            }
            else if (type == typeof(Animator[]))
            {
                // An Animator array gets three active children, the field name with 0, 1 and 2.
                field.SetValue(owner, Enumerable.Range(0, 3).Select(i => Child(field.Name + i, owner.gameObject, true).AddComponent<Animator>()).ToArray());
            }
            else if (type == typeof(GameObject))
            {
                // A GameObject field gets an inactive child; in Store it holds eleven active
                // Button children, field name plus Button1 to Button11.
                GameObject child = Child(field.Name, owner.gameObject, false);
                for (int i = 1; owner is Store && i <= 11; i++)
                {
                    Child(field.Name + "Button" + i, child, true).AddComponent<Button>();
                }
                field.SetValue(owner, child);
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                bool gameScript = type.Assembly == typeof(Main).Assembly;
                // Barista is always on; other engine components are on except Image and
                // btnHelpMainContent, while the game's own scripts start off.
                bool on = type == typeof(Barista) || !gameScript && type != typeof(Image) && field.Name != "btnHelpMainContent";
                Component component = Child(field.Name, owner.gameObject, on).AddComponent(type);
                field.SetValue(owner, component);
                // The new component's own public fields are wired in turn, building nested
                // objects.
                Wire(component);
            }
        }
    }

    // The athlete prefab: Charachter with its animators and the parts for the profile's step.
    private GameObject Athlete(string name, Transform parent)
    {
        GameObject athlete = Switched(new GameObject(name), false);
        athlete.transform.SetParent(parent);
        Wire(athlete.AddComponent<Charachter>());
        foreach (string part in AthleteParts)
        {
            // Parts follow the profile's step when built: with step 2, Athlete1_Body_{0}10 becomes
            // Athlete1_Body_210.
            Child(string.Format(part, ProfileManager.Instance.Step), athlete, true).AddComponent<SpriteRenderer>();
        }
        return athlete;
    }

    // The sheet Charachter.DressUp looks each worn part up in, by name; tattoos are worn as shirts 12-22.
    private static IEnumerable<string> BodySprites()
    {
        // 883 names: 3 heads, 5 body steps by 22 shirts, 8 limbs by 4 steps by 22, 11 shorts by 3
        // keys, and 3 names for each of 11 items.
        IEnumerable<int> shirts = Enumerable.Range(1, 22), items = Enumerable.Range(1, 11);
        string[] limbs = { "Arm_R", "Arm_L", "Arm2_R", "Arm2_L", "Forearm_R", "Forearm_L", "Forearm2_R", "Forearm2_L" };
        return Enumerable.Range(1, 3).Select(head => "Head" + head)
            .Concat(from step in Enumerable.Range(0, 5) from shirt in shirts select "Athlete1_Body_" + step + "_" + shirt + "_0")
            .Concat(from limb in limbs from step in Enumerable.Range(1, 4) from shirt in shirts select "Athlete1_" + limb + "_" + step + "_" + shirt + "_0")
            .Concat(from shorts in items from key in Enumerable.Range(1, 3) select "Athlete1_Short_0_" + shorts + "_" + key)
            .Concat(items.SelectMany(item => new[] { "Athlete1_Shoe_" + item, "Gomghome_" + item, "saak_" + item }));
    }

    private static GameObject Child(string name, GameObject parent, bool on)
    {
        GameObject child = Switched(new GameObject(name), on);
        child.transform.SetParent(parent.transform);
        return child;
    }

    private static GameObject Switched(GameObject gameObject, bool on)
    {
        gameObject.SetActive(on);
        return gameObject;
    }
}
