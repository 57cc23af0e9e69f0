/*
 * Maps calls that interpreted code makes on UnityEngine.Physics2D to native handlers in the
 * interpreter's AppDomain. Register finds each member by reflection and passes it, with its
 * handler, to the AppDomain. Query overloads and the constructor go to
 * RegisterCLRMethodRedirection, and the three layer-mask fields go to RegisterCLRFieldGetter. Two
 * factories supply default instances and arrays. The locals method, field and args are scratch
 * slots reused by every block, so each lookup must set args just before it reads them.
 */
using System;
using System.Reflection;

using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class UnityEngine_Physics2D_Binding
    {
        /// <summary>
        /// Registers the Physics2D queries that this binding has handlers for, the getters of its three
        /// layer-mask constants, its instance and array factories and its parameterless constructor.
        /// Each query lookup names the exact parameter types of one overload.
        /// </summary>
        public static void Register(AppDomain app)
        {
            // DeclaredOnly limits every lookup to members declared on Physics2D itself, and
            // setting both Static and Instance lets one set of flags find the static queries, the
            // constant fields and the constructor.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(UnityEngine.Physics2D);

            args = new Type[]{typeof(UnityEngine.Vector2), typeof(UnityEngine.Vector2), typeof(UnityEngine.ContactFilter2D), typeof(UnityEngine.Collider2D[])};
            // With a null binder and null modifiers, GetMethod picks the overload whose parameters
            // are exactly the listed types in this order; if no overload matches, it returns null.
            method = type.GetMethod("OverlapArea", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, OverlapArea_210);

            args = new Type[]{typeof(UnityEngine.Vector2), typeof(UnityEngine.Vector2)};
            // OverlapAreaAll has two overloads here, told apart only by the trailing Int32, so
            // each gets its own handler: 211 for two parameters and 212 for three.
            method = type.GetMethod("OverlapAreaAll", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, OverlapAreaAll_211);

            args = new Type[]{typeof(UnityEngine.Vector2), typeof(UnityEngine.Vector2), typeof(System.Int32)};
            method = type.GetMethod("OverlapAreaAll", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, OverlapAreaAll_212);

            args = new Type[]{typeof(UnityEngine.Vector2), typeof(UnityEngine.Vector2), typeof(UnityEngine.Collider2D[])};
            method = type.GetMethod("OverlapAreaNonAlloc", flag, null, args, null);
            // OverlapAreaNonAlloc is split the same way: 215 takes the two corners and the result
            // array, and 216 adds an Int32 after them.
            app.RegisterCLRMethodRedirection(method, OverlapAreaNonAlloc_215);

            args = new Type[]{typeof(UnityEngine.Vector2), typeof(UnityEngine.Vector2), typeof(UnityEngine.Collider2D[]), typeof(System.Int32)};
            method = type.GetMethod("OverlapAreaNonAlloc", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, OverlapAreaNonAlloc_216);

            args = new Type[]{typeof(UnityEngine.Collider2D), typeof(UnityEngine.ContactFilter2D), typeof(UnityEngine.Collider2D[])};
            method = type.GetMethod("OverlapCollider", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, OverlapCollider_232);

            args = new Type[]{typeof(UnityEngine.Collider2D), typeof(UnityEngine.Collider2D), typeof(UnityEngine.ContactFilter2D), typeof(UnityEngine.ContactPoint2D[])};
            // This method registers nine GetContacts overloads. They differ in the first
            // parameter, in whether a ContactFilter2D follows, and in whether results fill a
            // ContactPoint2D[] or a Collider2D[]. Every type list must match one overload exactly,
            // or the lookup finds nothing.
            method = type.GetMethod("GetContacts", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetContacts_233);

            args = new Type[]{typeof(UnityEngine.Collider2D), typeof(UnityEngine.ContactPoint2D[])};
            method = type.GetMethod("GetContacts", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetContacts_234);

            args = new Type[]{typeof(UnityEngine.Collider2D), typeof(UnityEngine.ContactFilter2D), typeof(UnityEngine.ContactPoint2D[])};
            method = type.GetMethod("GetContacts", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetContacts_235);

            args = new Type[]{typeof(UnityEngine.Collider2D), typeof(UnityEngine.Collider2D[])};
            method = type.GetMethod("GetContacts", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetContacts_236);

            args = new Type[]{typeof(UnityEngine.Collider2D), typeof(UnityEngine.ContactFilter2D), typeof(UnityEngine.Collider2D[])};
            method = type.GetMethod("GetContacts", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetContacts_237);

            // The last four GetContacts forms take a Rigidbody2D first. They repeat the four
            // combinations of filter and result array used by the single-Collider2D forms above.
            args = new Type[]{typeof(UnityEngine.Rigidbody2D), typeof(UnityEngine.ContactPoint2D[])};
            method = type.GetMethod("GetContacts", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetContacts_238);

            args = new Type[]{typeof(UnityEngine.Rigidbody2D), typeof(UnityEngine.ContactFilter2D), typeof(UnityEngine.ContactPoint2D[])};
            method = type.GetMethod("GetContacts", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetContacts_239);

            args = new Type[]{typeof(UnityEngine.Rigidbody2D), typeof(UnityEngine.Collider2D[])};
            method = type.GetMethod("GetContacts", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetContacts_240);

            args = new Type[]{typeof(UnityEngine.Rigidbody2D), typeof(UnityEngine.ContactFilter2D), typeof(UnityEngine.Collider2D[])};
            method = type.GetMethod("GetContacts", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetContacts_241);

            // The layer masks are constants, so only getters are registered for them.
            field = type.GetField("IgnoreRaycastLayer", flag);
            app.RegisterCLRFieldGetter(field, get_IgnoreRaycastLayer_0);
            field = type.GetField("DefaultRaycastLayers", flag);
            app.RegisterCLRFieldGetter(field, get_DefaultRaycastLayers_1);
            field = type.GetField("AllLayers", flag);
            app.RegisterCLRFieldGetter(field, get_AllLayers_2);

            // The first lambda builds an object through the parameterless constructor. The second
            // allocates an array of the length s it receives; for example, s = 4 gives a
            // four-element Physics2D array.
            app.RegisterCLRCreateDefaultInstance(type, () => new UnityEngine.Physics2D());
            app.RegisterCLRCreateArrayInstance(type, s => new UnityEngine.Physics2D[s]);

            // An empty type array makes GetConstructor select the parameterless constructor, the
            // same one the default-instance factory calls.
            args = new Type[]{};
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }
    }
}
