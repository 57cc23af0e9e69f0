// Stand-in for the ILRuntime CLR bindings that CLRBindings.Initialize names but that were never
// generated into this folder. Each class here binds nothing: its Register leaves the AppDomain as it
// is, so the members it would have redirected (of String, the collections, the engine types, the
// DragonBones types, the Messenger combinations, ...) simply run by reflection, as every member
// without a binding does.
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Each class name is the bound type's namespace and name joined by underscores, with _Binding
    /// appended, so this one names System.String.
    /// </summary>
    class System_String_Binding
    {
        /// <summary>
        /// Register has the same static Register(AppDomain) signature as the other bindings, such
        /// as System_Convert_Binding.Register, so it is called the same way; with an empty body,
        /// any number of calls leave the domain's redirections as they were.
        /// </summary>
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Object_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// Single is the CLR name of float; Int32, Int64 and Boolean below are int, long and bool.
    /// </summary>
    class System_Single_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Int32_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Int64_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Boolean_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_NotSupportedException_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// This name is for System.Array itself, the base class of all arrays, not an array of one
    /// element type.
    /// </summary>
    class System_Array_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// _1_ marks a generic type with one type argument (the CLR's List`1 with the backtick turned
    /// into an underscore), and the argument follows, so this is List&lt;GameObject&gt;.
    /// </summary>
    class System_Collections_Generic_List_1_GameObject_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_List_1_Int32_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_List_1_String_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_List_1_Single_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_List_1_Int64_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_List_1_Boolean_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_List_1_Vector3_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// Generic names nest left to right: List_1, then KeyValuePair_2 with String and Int32, reads
    /// as List&lt;KeyValuePair&lt;string, int&gt;&gt;.
    /// </summary>
    class System_Collections_Generic_List_1_KeyValuePair_2_String_Int32_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_List_1_KeyValuePair_2_String_String_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_List_1_KeyValuePair_2_String_GameObject_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// Dictionary_2 takes two arguments, key first, so this is Dictionary&lt;string, Vector3&gt;;
    /// the Dictionary classes after it, up to the Single one, also have string keys.
    /// </summary>
    class System_Collections_Generic_Dictionary_2_String_Vector3_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_Dictionary_2_String_GameObject_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_Dictionary_2_String_String_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_Dictionary_2_String_Int32_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_Dictionary_2_String_Boolean_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class System_Collections_Generic_Dictionary_2_String_Single_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// From here to Time the names are non-generic engine types in the UnityEngine namespace, such
    /// as UnityEngine.RectTransform.
    /// </summary>
    class UnityEngine_RectTransform_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_AudioClip_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Behaviour_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Component_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Debug_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_GameObject_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Input_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_MonoBehaviour_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// UnityEngine_Object is the engine's UnityEngine.Object, not System.Object, which has its own
    /// class above.
    /// </summary>
    class UnityEngine_Object_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Quaternion_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// This is UnityEngine.Random, not System.Random.
    /// </summary>
    class UnityEngine_Random_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Renderer_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_RaycastHit2D_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Sprite_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_SpriteRenderer_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Transform_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Vector2_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Vector3_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_WaitForSeconds_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class UnityEngine_Time_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// DragonBones types follow the same rule with that library's namespace: DragonBones.Animation,
    /// DragonBones.AnimationState and so on.
    /// </summary>
    class DragonBones_Animation_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class DragonBones_AnimationState_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class DragonBones_EventObject_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class DragonBones_UnityArmatureComponent_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// UnityEventDispatcher_1_EventObject reads as UnityEventDispatcher&lt;EventObject&gt;, both
    /// from the DragonBones namespace.
    /// </summary>
    class DragonBones_UnityEventDispatcher_1_EventObject_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class DragonBones_UnityFactory_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// This is Dictionary&lt;string, UnityArmatureComponent&gt;: the prefix comes from Dictionary,
    /// and the DragonBones value type drops its namespace inside the argument.
    /// </summary>
    class System_Collections_Generic_Dictionary_2_String_UnityArmatureComponent_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// Messenger names carry no namespace prefix; Messenger_1_String is Messenger&lt;string&gt;,
    /// and the Single, Int32 and GameObject ones follow the same pattern.
    /// </summary>
    class Messenger_1_String_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class Messenger_1_Single_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class Messenger_1_Int32_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class Messenger_1_GameObject_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// Messenger_2 takes two type arguments: Messenger&lt;string, string&gt; here and
    /// Messenger&lt;string, GameObject&gt; below.
    /// </summary>
    class Messenger_2_String_String_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class Messenger_2_String_GameObject_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// A generic argument can itself be generic: this is Messenger&lt;Dictionary&lt;string,
    /// string&gt;&gt;, with the inner Dictionary written without its namespace.
    /// </summary>
    class Messenger_1_Dictionary_2_String_String_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// MiniJSON_Json is the Json type under MiniJSON; iTween, TouchUtil, LevelSceneHelper and
    /// ResourcesUtil after it have no namespace part.
    /// </summary>
    class MiniJSON_Json_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class iTween_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class TouchUtil_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class LevelSceneHelper_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class ResourcesUtil_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// ILTypeInstance is the interpreter's object for an instance of a type defined in interpreted
    /// code, so this is the CLR List&lt;ILTypeInstance&gt; that holds such instances.
    /// </summary>
    class System_Collections_Generic_List_1_ILTypeInstance_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    /// <summary>
    /// IList_1 is the interface IList&lt;T&gt;, a separate type from List&lt;T&gt;, so it has its
    /// own name: IList&lt;KeyValuePair&lt;string, int&gt;&gt;.
    /// </summary>
    class System_Collections_Generic_IList_1_KeyValuePair_2_String_Int32_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }

    class DragonBones_UnitySlot_Binding
    {
        public static void Register(AppDomain app)
        {
        }
    }
}
