using System.Collections.Generic;

/// <summary>
/// Outcome of an action: a success flag plus a message for either case.
/// </summary>
public class ApiActionInfo
{
    public bool Succeed; //执行成功与否
    public string ErrMsg; //成功或失败的提示信息
}


/// <summary>
/// Common fields for single-value responses. Each subclass adds Data with a concrete type.
/// </summary>
public class ApiResultInfo
{
    public const int ApiOk = 0;

    /// <summary>
    /// 接口返回状态码 0成功
    /// </summary>
    public int Code;

    /// <summary>
    /// 接口返回的错误信息
    /// </summary>
    public string ErrMsg;
}

public class ApiStringValueInfo : ApiResultInfo
{
    /// <summary>
    /// 接口返回的数据
    /// </summary>
    public string Data;
}


public class ApiIntValueInfo : ApiResultInfo
{
    /// <summary>
    /// 接口返回的数据
    /// </summary>
    public int Data;
}


public class ApiInt64ValueInfo : ApiResultInfo
{
    /// <summary>
    /// 接口返回的数据
    /// </summary>
    public long Data;
}


public class ApiFloatValueInfo : ApiResultInfo
{
    /// <summary>
    /// 接口返回的数据
    /// </summary>
    public float Data;
}


public class ApiDoubleValueInfo : ApiResultInfo
{
    /// <summary>
    /// 接口返回的数据
    /// </summary>
    public double Data;
}

public class ApiBoolValueInfo : ApiResultInfo
{
    /// <summary>
    /// 接口返回的数据
    /// </summary>
    public bool Data;
}

/// <summary>
/// Has the same fields as ApiResultInfo but does not derive from it, so it cannot be handled as an
/// ApiResultInfo.
/// </summary>
public class ApiModelInfo<T>
{
    public const int ApiOk = 0;

    /// <summary>
    /// 接口返回状态码 0成功
    /// </summary>
    public int Code;

    /// <summary>
    /// 接口返回的数据
    /// </summary>
    public T Data;

    /// <summary>
    /// 接口返回的错误信息
    /// </summary>
    public string ErrMsg;
}


/// <summary>
/// List form of ApiModelInfo. It also does not derive from ApiResultInfo.
/// </summary>
public class ApiModelListInfo<T>
{
    public const int ApiOk = 0;

    /// <summary>
    /// 接口返回状态码 0成功
    /// </summary>
    public int Code;

    /// <summary>
    /// 接口返回的数据集 一般是基类集合
    /// </summary>
    public IList<T> Data;

    /// <summary>
    /// 接口返回的错误信息
    /// </summary>
    public string ErrMsg;
}
