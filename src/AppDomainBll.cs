using System.IO;
using UnityEngine;
using ILRuntime.Runtime.Generated;

/// <summary>
/// The ILRuntime domain that runs the hot-patch assembly (LanbetroProject.dll) of the level being
/// played. LanbetroMonoBehaviour starts its scripts once IsReady is true.
/// </summary>
public class AppDomainBll
{
    private static AppDomainBll instance;
    private ILRuntime.Runtime.Enviorment.AppDomain appdomain;
    private MemoryStream dllStream;

    /// <summary>
    /// True once the assembly is loaded; set false to load another assembly for the next scene.
    /// </summary>
    public bool IsReady;

    public static AppDomainBll getInstance()
    {
        if (instance == null)
        {
            instance = new AppDomainBll();
        }
        return instance;
    }

    public static void DestoryInstance()
    {
        if (instance != null)
        {
            instance.Close();
            instance = null;
        }
    }

    public ILRuntime.Runtime.Enviorment.AppDomain GetAppdomain()
    {
        return appdomain;
    }

    /// <summary>
    /// Loads the assembly into a new domain with the CLR bindings and the MonoBehaviour adaptor
    /// registered; false when the file can't be read or loaded.
    /// </summary>
    public bool LoadAssembly(string assemblyPath)
    {
        Close();
        if (!File.Exists(assemblyPath))
        {
            return false;
        }
        try
        {
            dllStream = new MemoryStream(File.ReadAllBytes(assemblyPath));
            appdomain = new ILRuntime.Runtime.Enviorment.AppDomain();
            appdomain.LoadAssembly(dllStream);
            appdomain.RegisterCrossBindingAdaptor(new MonoBehaviourAdapter());
            CLRBindings.Initialize(appdomain);
        }
        catch (System.Exception ex)
        {
            Debug.LogException(ex);
            Close();
            return false;
        }
        IsReady = true;
        return true;
    }

    private void Close()
    {
        IsReady = false;
        appdomain = null;
        if (dllStream != null)
        {
            dllStream.Close();
            dllStream = null;
        }
    }
}
