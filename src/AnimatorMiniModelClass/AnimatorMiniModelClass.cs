namespace AnimatorMiniModelClass
{
    /// <summary>
    /// Serialized per-state entry of the animator asset. is_invoke marks whether listeners are
    /// invoked.
    /// </summary>
    [System.Serializable]
    public class StateField
    {
        /// <summary>
        /// 当前  状态
        /// </summary>
        public string current_state;
        /// <summary>
        /// 监听 
        /// </summary>
        public bool is_invoke;

    }

    [System.Serializable]
    /// <summary>
    /// 满足条件 支持无限条件 满足任意条件调用Act()
    /// </summary>
    public class ConditionField
    {
        /// <summary>
        /// string-0 float-1  int-2  bool-2
        /// </summary>
        public int condition;
        /// <summary>
        ///  == >= <=  
        /// </summary>
        public int selection;
        public bool bool_value;
        public float float_value;
        public int int_value;
    }

    [System.Serializable]
    /// <summary>
    /// 满足参数 支持无限条件 满足任意条件调用Act()
    /// </summary>
    public class ParametersField
    {
        /// <summary>
        /// =
        /// </summary>
        public string condition;
        /// <summary>
        /// 赋值方式  = += -=  *= /=
        /// </summary>
        public int selection;
        //条件select 为  =0  *3  /4  时不需要下列参数
        public bool bool_value;
        public float float_value;
        public int int_value;
    }
}
