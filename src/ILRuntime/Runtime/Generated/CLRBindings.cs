/*
 * Wires generated CLR bindings into an ILRuntime AppDomain. Initialize passes the same AppDomain
 * to the static Register method of each binding class, one after another. The bound types cover
 * core System types, closed generic List and Dictionary types, Unity engine types, DragonBones
 * types, Messenger types and several utility classes. Shutdown takes the same AppDomain and does
 * nothing.
 */
using System;
using System.Runtime.CompilerServices;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// The class is a static entry point; none of its members keep state between calls.
    /// </summary>
    unsafe class CLRBindings
    {
/// <summary>
/// Initialize the CLR binding, please invoke this AFTER CLR Redirection registration
/// </summary>
        public static void Initialize(AppDomain app)
        {
            // Core System types come first: string, object, the numeric and boolean primitives,
            // one exception type, Convert and Array.
            System_String_Binding.Register(app);
            System_Object_Binding.Register(app);
            System_Single_Binding.Register(app);
            System_Int32_Binding.Register(app);
            System_Int64_Binding.Register(app);
            System_Boolean_Binding.Register(app);
            System_NotSupportedException_Binding.Register(app);
            System_Convert_Binding.Register(app);
            System_Array_Binding.Register(app);
            // A closed generic type has no shared binding, so each List element type in use has
            // its own binding class, and its name carries the type argument.
            System_Collections_Generic_List_1_GameObject_Binding.Register(app);
            System_Collections_Generic_List_1_Int32_Binding.Register(app);
            System_Collections_Generic_List_1_String_Binding.Register(app);
            System_Collections_Generic_List_1_Single_Binding.Register(app);
            System_Collections_Generic_List_1_Int64_Binding.Register(app);
            System_Collections_Generic_List_1_Boolean_Binding.Register(app);
            System_Collections_Generic_List_1_Vector3_Binding.Register(app);
            // List element types can themselves be closed generics; each KeyValuePair pairing has
            // its own class.
            System_Collections_Generic_List_1_KeyValuePair_2_String_Int32_Binding.Register(app);
            System_Collections_Generic_List_1_KeyValuePair_2_String_String_Binding.Register(app);
            System_Collections_Generic_List_1_KeyValuePair_2_String_GameObject_Binding.Register(app);
            // The Dictionary bindings all have string keys and differ only in value type; each is
            // a separate class.
            System_Collections_Generic_Dictionary_2_String_Vector3_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_GameObject_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_String_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Int32_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Boolean_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Single_Binding.Register(app);
            // Unity engine types follow, including struct types such as Vector2, Vector3,
            // Quaternion and RaycastHit2D.
            UnityEngine_RectTransform_Binding.Register(app);
            UnityEngine_AudioClip_Binding.Register(app);
            UnityEngine_AudioSource_Binding.Register(app);
            UnityEngine_Behaviour_Binding.Register(app);
            UnityEngine_Camera_Binding.Register(app);
            UnityEngine_Component_Binding.Register(app);
            UnityEngine_Debug_Binding.Register(app);
            UnityEngine_GameObject_Binding.Register(app);
            UnityEngine_Input_Binding.Register(app);
            UnityEngine_MonoBehaviour_Binding.Register(app);
            UnityEngine_Object_Binding.Register(app);
            UnityEngine_Physics2D_Binding.Register(app);
            UnityEngine_Quaternion_Binding.Register(app);
            UnityEngine_Random_Binding.Register(app);
            UnityEngine_Renderer_Binding.Register(app);
            UnityEngine_RaycastHit2D_Binding.Register(app);
            UnityEngine_Sprite_Binding.Register(app);
            UnityEngine_SpriteRenderer_Binding.Register(app);
            UnityEngine_Transform_Binding.Register(app);
            UnityEngine_Vector2_Binding.Register(app);
            UnityEngine_Vector3_Binding.Register(app);
            UnityEngine_WaitForSeconds_Binding.Register(app);
            UnityEngine_Time_Binding.Register(app);
            // DragonBones animation types, including the event dispatcher closed over EventObject.
            DragonBones_Animation_Binding.Register(app);
            DragonBones_AnimationState_Binding.Register(app);
            DragonBones_EventObject_Binding.Register(app);
            DragonBones_UnityArmatureComponent_Binding.Register(app);
            DragonBones_UnityEventDispatcher_1_EventObject_Binding.Register(app);
            DragonBones_UnityFactory_Binding.Register(app);
            // This Dictionary binding has a DragonBones component as its value type, unlike the
            // earlier Dictionary group.
            System_Collections_Generic_Dictionary_2_String_UnityArmatureComponent_Binding.Register(app);
            // Messenger bindings, one class per closed generic form; the 1 or 2 after the name
            // counts the type arguments.
            Messenger_1_String_Binding.Register(app);
            Messenger_1_Single_Binding.Register(app);
            Messenger_1_Boolean_Binding.Register(app);
            Messenger_1_Int32_Binding.Register(app);
            Messenger_1_GameObject_Binding.Register(app);
            Messenger_2_String_String_Binding.Register(app);
            Messenger_2_String_GameObject_Binding.Register(app);
            Messenger_1_Dictionary_2_String_String_Binding.Register(app);
            // JSON, tween, touch, level scene and resource helper classes.
            MiniJSON_Json_Binding.Register(app);
            iTween_Binding.Register(app);
            TouchUtil_Binding.Register(app);
            iTweenUtil_Binding.Register(app);
            LevelSceneHelper_Binding.Register(app);
            ResourcesUtil_Binding.Register(app);
            // ILTypeInstance is how ILRuntime represents instances of types defined in interpreted
            // script code, so this List holds script objects.
            System_Collections_Generic_List_1_ILTypeInstance_Binding.Register(app);
            // This binding is for the IList interface, separate from the List class bound earlier
            // for the same element type.
            System_Collections_Generic_IList_1_KeyValuePair_2_String_Int32_Binding.Register(app);
            // The last binding registered, after the List and IList bindings rather than with the
            // DragonBones group.
            DragonBones_UnitySlot_Binding.Register(app);
        }
        /// <summary>
        /// Release the CLR binding, please invoke this BEFORE ILRuntime Appdomain destroy
        /// </summary>
        public static void Shutdown(AppDomain app)
        {
        }
    }
}
