/*
 * Calls non-public instance methods and reads or writes non-public instance fields through
 * delegates built by reflection and cached in two dictionaries. The cache keys are strings made
 * from a target's ToString, or a class name, plus the member name. Each entry point builds its
 * delegate the first time it sees a key, logs that key, then runs it. The nested TValues<IResult>
 * keeps one target per type argument: field_value sets that target, and its indexer then forwards
 * to GetValue and SetValue. Both singletons register with DestroyDelegate, so destroying the
 * shared holder object empties the caches and drops the instances, and the next access builds them
 * afresh.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;


/// <summary>
/// 抽离里氏替换，统一调用方式
/// </summary>
public class DelegateExtension
{

    /// <summary>
    /// Getter and setter for one field key. GetValue fills only get and SetValue fills only set, so
    /// either may be null until that direction is first used.
    /// </summary>
    class ParamArgs
    {
        public Func<object, object> get;
        public Action<object, object> set;
    }


    static DelegateExtension _instance;

    /// <summary>
    /// Created on first access. The constructor's callback resets _instance when the holder object
    /// is destroyed, and the next access builds a new instance that registers again.
    /// </summary>
    static DelegateExtension Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new DelegateExtension();
            }
            return _instance;
        }
    }

    public static DelegateExtension reference
    {
        get
        {
            return Instance;
        }
    }

    private DelegateExtension()
    {
        // The cached delegates keep the members found by reflection. Clearing the caches when the
        // holder is destroyed lets them go.
        DestroyDelegate.CreateDelegate(() =>
        {
            methodTree.Clear();
            valueTree.Clear();
            _instance = null;
        });
    }

    Dictionary<string, Action<object, object[]>> methodTree = new Dictionary<string, Action<object, object[]>>();

    public void InvokePrivateMethod(object sender, string methodName, object[] param)
    {
        // The cache key is sender.ToString() plus the method name. The stored delegate is given the
        // sender on every call, so objects with the same ToString each get their own call.
        string key = " ~" + sender.ToString() + "__private__" + methodName;

        if (!methodTree.ContainsKey(key))
        {
            Debug.Log("add:" + key);
            
            Type type = sender.GetType();
            // Only non-public instance methods match these flags, so a public or static method of
            // that name is not found.
            MethodInfo method = type.GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);

            // The delegate keeps the MethodInfo found for the first sender's type, and later calls
            // with the same key reuse it without a new lookup.
            methodTree.Add(key,(_sender, _param)=> {

                method.Invoke(_sender, _param);

            });
        }

        methodTree[key].Invoke(sender, param);
    }

    public void InvokePrivateMethod<T>(string methodName, object[] param)where T:Component
    {
        
        // The key uses the ToString of whichever object of type T is found first at this moment.
        string key = " ~" + (UnityEngine.Object.FindObjectOfType<T>()).ToString() + "__private__" + methodName;

        if (!methodTree.ContainsKey(key))
        {
            Debug.Log("add:" + key);

            Type type = (UnityEngine.Object.FindObjectOfType<T>()).GetType();
            MethodInfo method = type.GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);

            methodTree.Add(key, (_sender, _param) =>{

                // The target is looked up again on every call, so the method runs on whatever
                // object FindObjectOfType returns then, not on the one used to build the key.
                method.Invoke(UnityEngine.Object.FindObjectOfType<T>(), _param);

            });
        }

        methodTree[key].Invoke(null, param);
    }

    public void InvokePrivateMethod(string className, string methodName, object[] param)
    {
        // Calling ToString on a string returns the string itself, so the key depends only on the
        // class and method names, e.g. " ~Player__private__Jump".
        string key = " ~" + (className).ToString() + "__private__" + methodName;

        if (!methodTree.ContainsKey(key))
        {
            Debug.Log("add:" + key);

            Type type = Type.GetType(className);
            MethodInfo method = type.GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);

            methodTree.Add(key, (_sender, _param) => {

                method.Invoke(UnityEngine.Object.FindObjectOfType(type), _param);

            });
        }

        methodTree[key].Invoke(null, param);
    }

    /// <summary>
    /// Maps each field key to its cached getter and setter. It is kept apart from methodTree, so a
    /// field and a method with the same name do not clash.
    /// </summary>
    Dictionary<string, ParamArgs> valueTree = new Dictionary<string, ParamArgs>();

    #region 核心取值存值

    /// <summary>
    /// 取值
    /// </summary>
    public IResult GetValue<IResult>(object sender,string fieldName)
    {
        string key = " ~" + sender.ToString() + "__private__" + fieldName;

        if (!valueTree.ContainsKey(key))
        {
            Debug.Log("add:" + key);

            Type type = sender.GetType();
            var currentField = type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);


            valueTree.Add(key, new ParamArgs(){
                get =((_sender)=>{ return currentField.GetValue(_sender); })
            });

            

        }else if (valueTree[key].get == null)
        {
            // The entry was made by SetValue and has no getter yet, so the field is looked up
            // again and a getter is added to the same entry.
            Type type = sender.GetType();
            var currentField = type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);

            valueTree[key].get = ((_sender) => { return currentField.GetValue(_sender); });

        }

       // The boxed field value is cast to IResult. Reading an int field as long throws
       // InvalidCastException, because a boxed int unboxes only to int.
       return (IResult)valueTree[key].get(sender);
    }
    /// <summary>
    /// 取值
    /// </summary>
    public void GetValue<IResult>(object sender, string fieldName,out IResult result)
    {
        string key = " ~" + sender.ToString() + "__private__" + fieldName;

        if (!valueTree.ContainsKey(key))
        {
            Debug.Log("add:" + key);

            Type type = sender.GetType();
            var currentField = type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);


            valueTree.Add(key, new ParamArgs()
            {
                get = ((_sender) => { return currentField.GetValue(_sender); })
            });

            

        }else if (valueTree[key].get == null)
        {
            Type type = sender.GetType();
            var currentField = type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);

            valueTree[key].get = ((_sender) => { return currentField.GetValue(_sender); });

        }

        result = (IResult)valueTree[key].get(sender);
    }
    /// <summary>
    /// 存值
    /// </summary>
    public void SetValue<IResult>(object sender, string fieldName,IResult param)
    {
        string key = " ~" + sender.ToString() + "__private__" + fieldName;

        if (!valueTree.ContainsKey(key))
        {
            Debug.Log("add:" + key);

            Type type = sender.GetType();
            var currentField = type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);
            

            valueTree.Add(key, new ParamArgs(){

                set=((_sender, _param)=>{ currentField.SetValue(_sender ,_param); })
            });

        }else if(valueTree[key].set == null)
        {
            Type type = sender.GetType();
            var currentField = type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);

            valueTree[key].set = ((_sender, _param) => { currentField.SetValue(_sender, _param); });

        }

        // sender is typed object, so a struct passed here is boxed, and the write changes that box
        // rather than the caller's variable.
        valueTree[key].set(sender, param);
        
    }

    #endregion

    #region 语法糖 ，面向对象的方法访问私有变量

    /// <summary>
    /// 取值语法糖
    /// </summary>
    public TValues<IResult> field_value<IResult>(object sender)
    {
        // TValues<IResult> keeps the default ToString, its type name, so the SetSender key is the
        // same on every call with one type argument. The instance is shared, so this call also
        // replaces the target seen through any earlier returned reference.
        InvokePrivateMethod(TValues<IResult>.value,"SetSender",new object[] { sender });

        return TValues<IResult>.value;
    }

    public TValues<object> field_value(object sender)
    {
        InvokePrivateMethod(TValues<object>.value, "SetSender", new object[] { sender });

        return TValues<object>.value;
    }

    /// <summary>
    /// Static fields of a generic class are separate for each closed type, so TValues&lt;int&gt;
    /// and TValues&lt;string&gt; each have their own instance and target.
    /// </summary>
    public sealed class TValues<IResult>
    {

        static TValues<IResult> _instance;
        static TValues<IResult> instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new TValues<IResult>();
                }

                return _instance;
            }
        }

        object _sender;

        #region template 模版方式
        /// <summary>
        /// Private, so only the instance property creates it. The callback drops the instance when
        /// the holder object is destroyed.
        /// </summary>
        TValues()
        {
            DestroyDelegate.CreateDelegate(() =>
            {
                _instance = null;
            });
        }

        #region private method

        void SetSender(object value)
        {
            _sender = value;
        }

        #endregion

        public static TValues<IResult> value
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// 赋值语法糖
        /// </summary>
        public IResult this[string fieldName]
        {
            get
            {
                return DelegateExtension.Instance.GetValue<IResult>(_sender, fieldName);
            }

            set
            {
                DelegateExtension.Instance.SetValue<IResult>(_sender, fieldName, value);
            }
        }



        #endregion
    }

    #endregion
}
