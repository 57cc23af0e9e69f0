/*
 * Binds the UnityEngine.Camera type to an ILRuntime AppDomain so that interpreted script code
 * reaches Camera members through registered handler delegates. Register looks up each Camera
 * method, property accessor, public field and the parameterless constructor by reflection. Every
 * lookup uses one BindingFlags set and an exact parameter-type array, and the resulting MethodBase
 * or FieldInfo is handed to the app together with its handler. The locals method, field and args
 * are reused by every lookup, so each result must be registered before the next lookup overwrites
 * it. It also registers factories that build a default Camera and Camera arrays of a given size.
 */
using System;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using BindingFlags = System.Reflection.BindingFlags;
using FieldInfo = System.Reflection.FieldInfo;
using MethodBase = System.Reflection.MethodBase;
namespace ILRuntime.Runtime.Generated {
internal partial class UnityEngine_Camera_Binding {
/// <summary>
/// Works through Camera's members in a fixed sequence: methods and accessors first, then the three
/// public fields, then the instance and array factories, and last the constructor. Each handler
/// name ends in a number that counts up in registration order within its kind. Methods run from 0
/// to 156, while field handlers and the constructor handler restart at 0. Overloads such as
/// WorldToScreenPoint_98 and WorldToScreenPoint_102 are told apart only by that suffix and by the
/// args array built before their lookup.
/// </summary>
public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
{
// Public together with both Instance and Static lets one flag set find instance accessors such as
// get_depth as well as static members such as get_main and get_allCameras. DeclaredOnly limits
// every lookup to members that Camera itself declares. A member that Camera only inherits from a
// base class would not be found with this flag.
BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
// Reused by every lookup below. Each value is consumed by the registration call on the very next
// line, so a lookup and its registration must stay adjacent.
MethodBase method;
FieldInfo field;
// Holds the parameter-type list for the next lookup. GetMethod matches on these types, so for
// overloaded names this array alone decides which overload gets which handler.
Type[] args;
Type type = typeof(UnityEngine.Camera);
// Property getters take no parameters, so they are looked up with an empty type array. C# compiles
// a property's accessors to methods named get_Name and set_Name, which is why those names work
// with GetMethod.
args = new Type[]{};
// GetMethod returns null when Camera declares no public method with this name and this exact
// parameter list.
method = type.GetMethod("get_nearClipPlane", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_nearClipPlane_0);
// A setter takes one parameter of the property's type. nearClipPlane is a float, so its setter is
// matched with System.Single; any other type here would match no method.
args = new Type[]{typeof(System.Single)};
method = type.GetMethod("set_nearClipPlane", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_nearClipPlane_1);
// args must get a fresh empty array here, because its current value is the single-float list from
// the setter lookup above and would make this getter lookup fail.
args = new Type[]{};
method = type.GetMethod("get_farClipPlane", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_farClipPlane_2);
args = new Type[]{typeof(System.Single)};
method = type.GetMethod("set_farClipPlane", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_farClipPlane_3);
args = new Type[]{};
method = type.GetMethod("get_fieldOfView", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_fieldOfView_4);
args = new Type[]{typeof(System.Single)};
method = type.GetMethod("set_fieldOfView", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_fieldOfView_5);
args = new Type[]{};
method = type.GetMethod("get_renderingPath", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_renderingPath_6);
// An enum parameter must be given as its exact enum type; its underlying integer type would not
// match.
args = new Type[]{typeof(UnityEngine.RenderingPath)};
method = type.GetMethod("set_renderingPath", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_renderingPath_7);
args = new Type[]{};
// Only a getter is registered for actualRenderingPath; no set_actualRenderingPath lookup follows.
method = type.GetMethod("get_actualRenderingPath", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_actualRenderingPath_8);
args = new Type[]{};
// Methods that are not property accessors are looked up by their plain name, here with no
// parameters.
method = type.GetMethod("Reset", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, Reset_9);
args = new Type[]{};
method = type.GetMethod("get_allowHDR", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_allowHDR_10);
args = new Type[]{typeof(System.Boolean)};
method = type.GetMethod("set_allowHDR", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_allowHDR_11);
args = new Type[]{};
method = type.GetMethod("get_allowMSAA", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_allowMSAA_12);
args = new Type[]{typeof(System.Boolean)};
method = type.GetMethod("set_allowMSAA", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_allowMSAA_13);
args = new Type[]{};
method = type.GetMethod("get_allowDynamicResolution", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_allowDynamicResolution_14);
args = new Type[]{typeof(System.Boolean)};
method = type.GetMethod("set_allowDynamicResolution", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_allowDynamicResolution_15);
args = new Type[]{};
method = type.GetMethod("get_forceIntoRenderTexture", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_forceIntoRenderTexture_16);
args = new Type[]{typeof(System.Boolean)};
method = type.GetMethod("set_forceIntoRenderTexture", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_forceIntoRenderTexture_17);
args = new Type[]{};
method = type.GetMethod("get_orthographicSize", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_orthographicSize_18);
args = new Type[]{typeof(System.Single)};
method = type.GetMethod("set_orthographicSize", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_orthographicSize_19);
args = new Type[]{};
method = type.GetMethod("get_orthographic", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_orthographic_20);
args = new Type[]{typeof(System.Boolean)};
method = type.GetMethod("set_orthographic", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_orthographic_21);
args = new Type[]{};
method = type.GetMethod("get_opaqueSortMode", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_opaqueSortMode_22);
// OpaqueSortMode lives in UnityEngine.Rendering, so it is written fully qualified like every other
// type in this method.
args = new Type[]{typeof(UnityEngine.Rendering.OpaqueSortMode)};
method = type.GetMethod("set_opaqueSortMode", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_opaqueSortMode_23);
args = new Type[]{};
method = type.GetMethod("get_transparencySortMode", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_transparencySortMode_24);
args = new Type[]{typeof(UnityEngine.TransparencySortMode)};
method = type.GetMethod("set_transparencySortMode", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_transparencySortMode_25);
args = new Type[]{};
method = type.GetMethod("get_transparencySortAxis", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_transparencySortAxis_26);
// Struct parameters such as Vector3 are matched by their type just like primitives.
args = new Type[]{typeof(UnityEngine.Vector3)};
method = type.GetMethod("set_transparencySortAxis", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_transparencySortAxis_27);
args = new Type[]{};
// ResetTransparencySortSettings has no property counterpart and takes no arguments, so it is
// registered with an empty array like a getter.
method = type.GetMethod("ResetTransparencySortSettings", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ResetTransparencySortSettings_28);
args = new Type[]{};
method = type.GetMethod("get_depth", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_depth_29);
args = new Type[]{typeof(System.Single)};
method = type.GetMethod("set_depth", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_depth_30);
args = new Type[]{};
method = type.GetMethod("get_aspect", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_aspect_31);
args = new Type[]{typeof(System.Single)};
method = type.GetMethod("set_aspect", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_aspect_32);
args = new Type[]{};
method = type.GetMethod("ResetAspect", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ResetAspect_33);
args = new Type[]{};
// velocity is read-only from this binding: only get_velocity is registered.
method = type.GetMethod("get_velocity", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_velocity_34);
args = new Type[]{};
method = type.GetMethod("get_cullingMask", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_cullingMask_35);
// cullingMask and eventMask setters take an Int32, and their getters take no arguments.
args = new Type[]{typeof(System.Int32)};
method = type.GetMethod("set_cullingMask", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_cullingMask_36);
args = new Type[]{};
method = type.GetMethod("get_eventMask", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_eventMask_37);
args = new Type[]{typeof(System.Int32)};
method = type.GetMethod("set_eventMask", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_eventMask_38);
args = new Type[]{};
method = type.GetMethod("get_layerCullSpherical", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_layerCullSpherical_39);
args = new Type[]{typeof(System.Boolean)};
method = type.GetMethod("set_layerCullSpherical", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_layerCullSpherical_40);
args = new Type[]{};
method = type.GetMethod("get_cameraType", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_cameraType_41);
args = new Type[]{typeof(UnityEngine.CameraType)};
method = type.GetMethod("set_cameraType", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_cameraType_42);
args = new Type[]{};
method = type.GetMethod("get_layerCullDistances", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_layerCullDistances_43);
// An array parameter is matched by its array type, so typeof(System.Single[]) is needed here;
// typeof(System.Single) would find no setter.
args = new Type[]{typeof(System.Single[])};
method = type.GetMethod("set_layerCullDistances", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_layerCullDistances_44);
args = new Type[]{};
method = type.GetMethod("get_useOcclusionCulling", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_useOcclusionCulling_45);
args = new Type[]{typeof(System.Boolean)};
method = type.GetMethod("set_useOcclusionCulling", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_useOcclusionCulling_46);
args = new Type[]{};
method = type.GetMethod("get_cullingMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_cullingMatrix_47);
// Matrix4x4 setters follow the same pattern; ResetCullingMatrix, registered just after, takes no
// arguments.
args = new Type[]{typeof(UnityEngine.Matrix4x4)};
method = type.GetMethod("set_cullingMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_cullingMatrix_48);
args = new Type[]{};
method = type.GetMethod("ResetCullingMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ResetCullingMatrix_49);
args = new Type[]{};
method = type.GetMethod("get_backgroundColor", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_backgroundColor_50);
args = new Type[]{typeof(UnityEngine.Color)};
method = type.GetMethod("set_backgroundColor", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_backgroundColor_51);
args = new Type[]{};
method = type.GetMethod("get_clearFlags", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_clearFlags_52);
args = new Type[]{typeof(UnityEngine.CameraClearFlags)};
method = type.GetMethod("set_clearFlags", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_clearFlags_53);
args = new Type[]{};
method = type.GetMethod("get_depthTextureMode", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_depthTextureMode_54);
args = new Type[]{typeof(UnityEngine.DepthTextureMode)};
method = type.GetMethod("set_depthTextureMode", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_depthTextureMode_55);
args = new Type[]{};
method = type.GetMethod("get_clearStencilAfterLightingPass", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_clearStencilAfterLightingPass_56);
args = new Type[]{typeof(System.Boolean)};
method = type.GetMethod("set_clearStencilAfterLightingPass", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_clearStencilAfterLightingPass_57);
// SetReplacementShader takes two parameters, and their order in args must match the declaration:
// Shader first, then String.
args = new Type[]{typeof(UnityEngine.Shader), typeof(System.String)};
method = type.GetMethod("SetReplacementShader", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, SetReplacementShader_58);
args = new Type[]{};
method = type.GetMethod("ResetReplacementShader", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ResetReplacementShader_59);
args = new Type[]{};
method = type.GetMethod("get_usePhysicalProperties", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_usePhysicalProperties_60);
args = new Type[]{typeof(System.Boolean)};
method = type.GetMethod("set_usePhysicalProperties", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_usePhysicalProperties_61);
args = new Type[]{};
method = type.GetMethod("get_sensorSize", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_sensorSize_62);
args = new Type[]{typeof(UnityEngine.Vector2)};
method = type.GetMethod("set_sensorSize", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_sensorSize_63);
args = new Type[]{};
method = type.GetMethod("get_lensShift", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_lensShift_64);
args = new Type[]{typeof(UnityEngine.Vector2)};
method = type.GetMethod("set_lensShift", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_lensShift_65);
args = new Type[]{};
method = type.GetMethod("get_focalLength", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_focalLength_66);
args = new Type[]{typeof(System.Single)};
method = type.GetMethod("set_focalLength", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_focalLength_67);
args = new Type[]{};
method = type.GetMethod("get_gateFit", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_gateFit_68);
// GateFitMode is a type nested inside Camera, so it is named through UnityEngine.Camera.
args = new Type[]{typeof(UnityEngine.Camera.GateFitMode)};
method = type.GetMethod("set_gateFit", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_gateFit_69);
args = new Type[]{};
method = type.GetMethod("get_rect", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_rect_70);
args = new Type[]{typeof(UnityEngine.Rect)};
method = type.GetMethod("set_rect", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_rect_71);
args = new Type[]{};
method = type.GetMethod("get_pixelRect", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_pixelRect_72);
args = new Type[]{typeof(UnityEngine.Rect)};
method = type.GetMethod("set_pixelRect", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_pixelRect_73);
args = new Type[]{};
// pixelWidth, pixelHeight and their scaled forms get getters only.
method = type.GetMethod("get_pixelWidth", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_pixelWidth_74);
args = new Type[]{};
method = type.GetMethod("get_pixelHeight", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_pixelHeight_75);
args = new Type[]{};
method = type.GetMethod("get_scaledPixelWidth", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_scaledPixelWidth_76);
args = new Type[]{};
method = type.GetMethod("get_scaledPixelHeight", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_scaledPixelHeight_77);
args = new Type[]{};
method = type.GetMethod("get_targetTexture", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_targetTexture_78);
args = new Type[]{typeof(UnityEngine.RenderTexture)};
method = type.GetMethod("set_targetTexture", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_targetTexture_79);
args = new Type[]{};
method = type.GetMethod("get_activeTexture", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_activeTexture_80);
args = new Type[]{};
method = type.GetMethod("get_targetDisplay", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_targetDisplay_81);
args = new Type[]{typeof(System.Int32)};
method = type.GetMethod("set_targetDisplay", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_targetDisplay_82);
// SetTargetBuffers is overloaded. This lookup, with a single RenderBuffer as the first parameter,
// gets handler _83. The lookup below, with a RenderBuffer array as the first parameter, gets _84.
args = new Type[]{typeof(UnityEngine.RenderBuffer), typeof(UnityEngine.RenderBuffer)};
method = type.GetMethod("SetTargetBuffers", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, SetTargetBuffers_83);
args = new Type[]{typeof(UnityEngine.RenderBuffer[]), typeof(UnityEngine.RenderBuffer)};
method = type.GetMethod("SetTargetBuffers", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, SetTargetBuffers_84);
args = new Type[]{};
// cameraToWorldMatrix has only a getter here, while its counterpart worldToCameraMatrix below also
// has a setter.
method = type.GetMethod("get_cameraToWorldMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_cameraToWorldMatrix_85);
args = new Type[]{};
method = type.GetMethod("get_worldToCameraMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_worldToCameraMatrix_86);
args = new Type[]{typeof(UnityEngine.Matrix4x4)};
method = type.GetMethod("set_worldToCameraMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_worldToCameraMatrix_87);
args = new Type[]{};
method = type.GetMethod("get_projectionMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_projectionMatrix_88);
args = new Type[]{typeof(UnityEngine.Matrix4x4)};
method = type.GetMethod("set_projectionMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_projectionMatrix_89);
args = new Type[]{};
method = type.GetMethod("get_nonJitteredProjectionMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_nonJitteredProjectionMatrix_90);
args = new Type[]{typeof(UnityEngine.Matrix4x4)};
method = type.GetMethod("set_nonJitteredProjectionMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_nonJitteredProjectionMatrix_91);
args = new Type[]{};
method = type.GetMethod("get_useJitteredProjectionMatrixForTransparentRendering", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_useJitteredProjectionMatrixForTransparentRendering_92);
args = new Type[]{typeof(System.Boolean)};
method = type.GetMethod("set_useJitteredProjectionMatrixForTransparentRendering", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_useJitteredProjectionMatrixForTransparentRendering_93);
args = new Type[]{};
// previousViewProjectionMatrix is registered as a getter only.
method = type.GetMethod("get_previousViewProjectionMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_previousViewProjectionMatrix_94);
args = new Type[]{};
method = type.GetMethod("ResetWorldToCameraMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ResetWorldToCameraMatrix_95);
args = new Type[]{};
method = type.GetMethod("ResetProjectionMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ResetProjectionMatrix_96);
args = new Type[]{typeof(UnityEngine.Vector4)};
// CalculateObliqueMatrix takes a single Vector4.
method = type.GetMethod("CalculateObliqueMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, CalculateObliqueMatrix_97);
// The four coordinate conversions are registered first in their two-argument form, taking a
// Vector3 and an eye, as handlers 98 to 101, and then in their one-argument form as 102 to 105.
// For example, WorldToScreenPoint with {Vector3, MonoOrStereoscopicEye} resolves to
// WorldToScreenPoint_98, while {Vector3} alone resolves to WorldToScreenPoint_102.
args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
method = type.GetMethod("WorldToScreenPoint", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, WorldToScreenPoint_98);
args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
method = type.GetMethod("WorldToViewportPoint", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, WorldToViewportPoint_99);
args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
method = type.GetMethod("ViewportToWorldPoint", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ViewportToWorldPoint_100);
args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
method = type.GetMethod("ScreenToWorldPoint", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ScreenToWorldPoint_101);
args = new Type[]{typeof(UnityEngine.Vector3)};
method = type.GetMethod("WorldToScreenPoint", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, WorldToScreenPoint_102);
args = new Type[]{typeof(UnityEngine.Vector3)};
method = type.GetMethod("WorldToViewportPoint", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, WorldToViewportPoint_103);
args = new Type[]{typeof(UnityEngine.Vector3)};
method = type.GetMethod("ViewportToWorldPoint", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ViewportToWorldPoint_104);
args = new Type[]{typeof(UnityEngine.Vector3)};
method = type.GetMethod("ScreenToWorldPoint", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ScreenToWorldPoint_105);
args = new Type[]{typeof(UnityEngine.Vector3)};
// ScreenToViewportPoint and ViewportToScreenPoint get only the one-argument Vector3 form.
method = type.GetMethod("ScreenToViewportPoint", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ScreenToViewportPoint_106);
args = new Type[]{typeof(UnityEngine.Vector3)};
method = type.GetMethod("ViewportToScreenPoint", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ViewportToScreenPoint_107);
// The ray methods alternate: the form with an eye parameter comes first, then the Vector3-only
// form, so ViewportPointToRay maps to _108 and _109 and ScreenPointToRay to _110 and _111.
args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
method = type.GetMethod("ViewportPointToRay", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ViewportPointToRay_108);
args = new Type[]{typeof(UnityEngine.Vector3)};
method = type.GetMethod("ViewportPointToRay", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ViewportPointToRay_109);
args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
method = type.GetMethod("ScreenPointToRay", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ScreenPointToRay_110);
args = new Type[]{typeof(UnityEngine.Vector3)};
method = type.GetMethod("ScreenPointToRay", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ScreenPointToRay_111);
// CalculateFrustumCorners is matched on all four parameter types in order, ending with the Vector3
// array.
args = new Type[]{typeof(UnityEngine.Rect), typeof(System.Single), typeof(UnityEngine.Camera.MonoOrStereoscopicEye), typeof(UnityEngine.Vector3[])};
method = type.GetMethod("CalculateFrustumCorners", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, CalculateFrustumCorners_112);
// The first parameter of CalculateProjectionMatrixFromPhysicalProperties is passed by reference,
// and reflection represents out and ref parameters as by-ref types. MakeByRefType is therefore
// needed: a plain typeof(Matrix4x4) would match no method.
args = new Type[]{typeof(UnityEngine.Matrix4x4).MakeByRefType(), typeof(System.Single), typeof(UnityEngine.Vector2), typeof(UnityEngine.Vector2), typeof(System.Single), typeof(System.Single), typeof(UnityEngine.Camera.GateFitParameters)};
method = type.GetMethod("CalculateProjectionMatrixFromPhysicalProperties", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, CalculateProjectionMatrixFromPhysicalProperties_113);
// FocalLengthToFOV and FOVToFocalLength, registered just below, both take two floats, so only
// their names distinguish them.
args = new Type[]{typeof(System.Single), typeof(System.Single)};
method = type.GetMethod("FocalLengthToFOV", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, FocalLengthToFOV_114);
args = new Type[]{typeof(System.Single), typeof(System.Single)};
method = type.GetMethod("FOVToFocalLength", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, FOVToFocalLength_115);
args = new Type[]{};
// get_main and get_current are static getters; the Static bit in the flag is what lets GetMethod
// find them.
method = type.GetMethod("get_main", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_main_116);
args = new Type[]{};
method = type.GetMethod("get_current", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_current_117);
args = new Type[]{};
method = type.GetMethod("get_scene", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_scene_118);
// scene is read and written as a UnityEngine.SceneManagement.Scene value.
args = new Type[]{typeof(UnityEngine.SceneManagement.Scene)};
method = type.GetMethod("set_scene", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_scene_119);
args = new Type[]{};
method = type.GetMethod("get_stereoEnabled", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_stereoEnabled_120);
args = new Type[]{};
method = type.GetMethod("get_stereoSeparation", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_stereoSeparation_121);
args = new Type[]{typeof(System.Single)};
method = type.GetMethod("set_stereoSeparation", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_stereoSeparation_122);
args = new Type[]{};
method = type.GetMethod("get_stereoConvergence", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_stereoConvergence_123);
args = new Type[]{typeof(System.Single)};
method = type.GetMethod("set_stereoConvergence", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_stereoConvergence_124);
args = new Type[]{};
method = type.GetMethod("get_areVRStereoViewMatricesWithinSingleCullTolerance", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_areVRStereoViewMatricesWithinSingleCullTolerance_125);
args = new Type[]{};
method = type.GetMethod("get_stereoTargetEye", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_stereoTargetEye_126);
args = new Type[]{typeof(UnityEngine.StereoTargetEyeMask)};
method = type.GetMethod("set_stereoTargetEye", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, set_stereoTargetEye_127);
args = new Type[]{};
method = type.GetMethod("get_stereoActiveEye", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_stereoActiveEye_128);
// The per-eye matrix methods take StereoscopicEye, which is a different nested enum from
// MonoOrStereoscopicEye used by the conversions above. Using the wrong one in args would match
// nothing.
args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye)};
method = type.GetMethod("GetStereoNonJitteredProjectionMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, GetStereoNonJitteredProjectionMatrix_129);
args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye)};
method = type.GetMethod("GetStereoViewMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, GetStereoViewMatrix_130);
args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye)};
method = type.GetMethod("CopyStereoDeviceProjectionMatrixToNonJittered", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, CopyStereoDeviceProjectionMatrixToNonJittered_131);
args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye)};
method = type.GetMethod("GetStereoProjectionMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, GetStereoProjectionMatrix_132);
// SetStereoProjectionMatrix and SetStereoViewMatrix take the eye first and the matrix second.
// Their Reset counterparts take no arguments.
args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye), typeof(UnityEngine.Matrix4x4)};
method = type.GetMethod("SetStereoProjectionMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, SetStereoProjectionMatrix_133);
args = new Type[]{};
method = type.GetMethod("ResetStereoProjectionMatrices", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ResetStereoProjectionMatrices_134);
args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye), typeof(UnityEngine.Matrix4x4)};
method = type.GetMethod("SetStereoViewMatrix", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, SetStereoViewMatrix_135);
args = new Type[]{};
method = type.GetMethod("ResetStereoViewMatrices", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, ResetStereoViewMatrices_136);
args = new Type[]{};
// allCamerasCount and allCameras are getters only. GetAllCameras takes a Camera array argument.
method = type.GetMethod("get_allCamerasCount", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_allCamerasCount_137);
args = new Type[]{};
method = type.GetMethod("get_allCameras", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_allCameras_138);
args = new Type[]{typeof(UnityEngine.Camera[])};
method = type.GetMethod("GetAllCameras", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, GetAllCameras_139);
// RenderToCubemap has five overloads, registered as handlers 140 to 144. They differ by target
// type (Cubemap or RenderTexture), by whether an Int32 follows, and, in the last one, by a
// trailing MonoOrStereoscopicEye.
args = new Type[]{typeof(UnityEngine.Cubemap), typeof(System.Int32)};
method = type.GetMethod("RenderToCubemap", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, RenderToCubemap_140);
args = new Type[]{typeof(UnityEngine.Cubemap)};
method = type.GetMethod("RenderToCubemap", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, RenderToCubemap_141);
args = new Type[]{typeof(UnityEngine.RenderTexture), typeof(System.Int32)};
method = type.GetMethod("RenderToCubemap", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, RenderToCubemap_142);
args = new Type[]{typeof(UnityEngine.RenderTexture)};
method = type.GetMethod("RenderToCubemap", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, RenderToCubemap_143);
args = new Type[]{typeof(UnityEngine.RenderTexture), typeof(System.Int32), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
method = type.GetMethod("RenderToCubemap", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, RenderToCubemap_144);
args = new Type[]{};
// Render and RenderDontRestore take no arguments. RenderWithShader, between them, uses the same
// Shader and String pair as SetReplacementShader.
method = type.GetMethod("Render", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, Render_145);
args = new Type[]{typeof(UnityEngine.Shader), typeof(System.String)};
method = type.GetMethod("RenderWithShader", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, RenderWithShader_146);
args = new Type[]{};
method = type.GetMethod("RenderDontRestore", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, RenderDontRestore_147);
// SetupCurrent and CopyFrom both take a single Camera and are distinguished only by name.
args = new Type[]{typeof(UnityEngine.Camera)};
method = type.GetMethod("SetupCurrent", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, SetupCurrent_148);
args = new Type[]{typeof(UnityEngine.Camera)};
method = type.GetMethod("CopyFrom", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, CopyFrom_149);
args = new Type[]{};
method = type.GetMethod("get_commandBufferCount", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, get_commandBufferCount_150);
args = new Type[]{typeof(UnityEngine.Rendering.CameraEvent)};
// RemoveCommandBuffers takes a CameraEvent, while RemoveAllCommandBuffers takes nothing.
method = type.GetMethod("RemoveCommandBuffers", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, RemoveCommandBuffers_151);
args = new Type[]{};
method = type.GetMethod("RemoveAllCommandBuffers", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, RemoveAllCommandBuffers_152);
args = new Type[]{typeof(UnityEngine.Rendering.CameraEvent), typeof(UnityEngine.Rendering.CommandBuffer)};
// AddCommandBuffer and RemoveCommandBuffer share the same parameter list of CameraEvent then
// CommandBuffer. AddCommandBufferAsync adds a trailing ComputeQueueType.
method = type.GetMethod("AddCommandBuffer", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, AddCommandBuffer_153);
args = new Type[]{typeof(UnityEngine.Rendering.CameraEvent), typeof(UnityEngine.Rendering.CommandBuffer), typeof(UnityEngine.Rendering.ComputeQueueType)};
method = type.GetMethod("AddCommandBufferAsync", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, AddCommandBufferAsync_154);
args = new Type[]{typeof(UnityEngine.Rendering.CameraEvent), typeof(UnityEngine.Rendering.CommandBuffer)};
method = type.GetMethod("RemoveCommandBuffer", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, RemoveCommandBuffer_155);
args = new Type[]{typeof(UnityEngine.Rendering.CameraEvent)};
// GetCommandBuffers is the last method lookup. It leaves args holding a single CameraEvent, which
// matters for the constructor lookup at the end.
method = type.GetMethod("GetCommandBuffers", flag, null, args, null);
app.RegisterCLRMethodRedirection(method, GetCommandBuffers_156);

// Fields are looked up with the same flag as methods; GetField returns null when no matching
// public field is declared on Camera. Each field gets a getter and a setter handler sharing one
// index, so both accessors for onPreCull end in _0.
field = type.GetField("onPreCull", flag);
app.RegisterCLRFieldGetter(field, get_onPreCull_0);
app.RegisterCLRFieldSetter(field, set_onPreCull_0);
// The same getter and setter pairing is used for onPreRender with index 1 and for onPostRender
// with index 2.
field = type.GetField("onPreRender", flag);
app.RegisterCLRFieldGetter(field, get_onPreRender_1);
app.RegisterCLRFieldSetter(field, set_onPreRender_1);
field = type.GetField("onPostRender", flag);
app.RegisterCLRFieldGetter(field, get_onPostRender_2);
app.RegisterCLRFieldSetter(field, set_onPostRender_2);


// Supplies a factory that builds a Camera through its parameterless constructor. Because the
// lambda runs anew each time it is invoked, each call yields a new object.
app.RegisterCLRCreateDefaultInstance(type, () => new UnityEngine.Camera());
// Supplies a factory for Camera arrays whose argument is the element count. For example, s = 4
// yields a Camera[4] whose four entries are all null, and a negative s makes the array creation
// throw OverflowException.
app.RegisterCLRCreateArrayInstance(type, s => new UnityEngine.Camera[s]);

// args must be reset to empty here. Its last value is the single CameraEvent list from the
// GetCommandBuffers lookup, which would look for a one-parameter constructor instead of the
// parameterless one.
args = new Type[]{};
// GetConstructor returns a ConstructorInfo, which derives from MethodBase, so the same method
// variable and the same redirection call serve constructors as well as methods.
method = type.GetConstructor(flag, null, args, null);
app.RegisterCLRMethodRedirection(method, Ctor_0);

}
}
}
