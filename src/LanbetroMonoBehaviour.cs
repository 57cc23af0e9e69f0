using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using static MonoBehaviourAdapter;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ObjectParam
{
    public string name;
    public UnityEngine.Object value;
}

[Serializable]
public class ValueParam
{
    public string name;
    public string value;
}

public class LanbetroMonoBehaviour : MonoBehaviour
{
    public string scriptName;
    public ValueParam[] valueParams;
    public ObjectParam[] objectParams;

    private Adaptor clrInstance;
    private bool isLoad;

#if (UNITY_EDITOR || UNITY_ANDROID || UNITY_IPHONE)

    private void AnimationEvent1()
    {
        if (clrInstance != null)
        {
            clrInstance.AnimationEvent1();
        }
    }
    private void AnimationEvent2()
    {
        if (clrInstance != null)
        {
            clrInstance.AnimationEvent2();
        }
    }
    private void AnimationEvent3()
    {
        if (clrInstance != null)
        {
            clrInstance.AnimationEvent3();
        }
    }
    private void AnimationEvent4(string param)
    {
        if (clrInstance != null)
        {
            clrInstance.AnimationEvent4(param);
        }
    }
    private void AnimationEvent5(string param)
    {
        if (clrInstance != null)
        {
            clrInstance.AnimationEvent5(param);
        }
    }
    private void AnimationEvent6(string param)
    {
        if (clrInstance != null)
        {
            clrInstance.AnimationEvent6(param);
        }
    }

    public void clickButton()
    {
        Debug.Log("clickButton");
    }

    void Awake()
    {
        if (!isLoad && AppDomainBll.getInstance().IsReady)
        {
            isLoad = true;
            OnLoaded();
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!isLoad && AppDomainBll.getInstance().IsReady)
        {
            isLoad = true;
            OnLoaded();
        }
    }
    void OnLoaded()
    {
        ILRuntime.Runtime.Enviorment.AppDomain appdomain = AppDomainBll.getInstance().GetAppdomain();
        ILRuntime.Runtime.Intepreter.ILTypeInstance typeInstance = new ILRuntime.Runtime.Intepreter.ILTypeInstance(appdomain.LoadedTypes[scriptName] as ILRuntime.CLR.TypeSystem.ILType, false);
        clrInstance = gameObject.AddComponent<Adaptor>();
        clrInstance.ILInstance = typeInstance;
        clrInstance.AppDomain = appdomain;
        typeInstance.CLRInstance = clrInstance;
        Dictionary<string, UnityEngine.Object> objectdict = new Dictionary<string, UnityEngine.Object>();

        foreach (ObjectParam o in objectParams)
        {
            objectdict.Add(o.name, o.value);
        }
        Dictionary<string, string> valuedict = new Dictionary<string, string>();
        foreach (ValueParam o in valueParams)
        {
            valuedict.Add(o.name, o.value);
        }
        clrInstance.ParamsLoaded(valuedict, objectdict);
    }
#endif

}
