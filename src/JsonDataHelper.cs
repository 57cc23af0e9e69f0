/*
 * Turns a success flag plus response text into typed result objects, using a JSON envelope with
 * err_code, err_msg and data fields. Every method follows the same path: when isOk is false, the
 * raw text becomes the error message with code -1. Otherwise the text is parsed with LitJson and
 * err_code is read with -1 passed as the default, and only err_code 0 leads on to reading data.
 * The typed getters at the end all route through GetSingleValue and differ only in the converter
 * they pass for data. No parse errors are caught, so malformed text reaches the caller as an
 * exception.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

public class JsonDataHelper{

    public JsonDataHelper()
    {
    }

    /// <summary>
    /// API调整是否成功
    /// </summary>
    public ApiActionInfo ApiAction(bool isOk, string text)
    {
        ApiActionInfo apiInfo = new ApiActionInfo();
        if (isOk)
        {
            JsonData json = JsonMapper.ToObject(text);
            int errCode = JsonDataConverter.GetInt(json, "err_code", -1);
            // Starts as failed so that every case except err_code 0 with data exactly "success"
            // ends in the error branch below.
            apiInfo.Succeed = false;

            if (errCode == 0)
            {
                string data = JsonDataConverter.GetString(json, "data");
                if (data == "success")
                {
                    apiInfo.Succeed = true;
                }
            }
            // This also catches err_code 0 with any other data, so even a zero code can yield a
            // failure carrying err_msg.
            if (!apiInfo.Succeed)
            {
                apiInfo.Succeed = false;
                apiInfo.ErrMsg = JsonDataConverter.GetString(json, "err_msg");
            }
        }
        else
        {
            apiInfo.Succeed = false;
            apiInfo.ErrMsg = text;
        }
        return apiInfo;
    }

    /// <summary>
    /// 返回是一个对象的scheme
    /// </summary>
    public ApiModelInfo<T> GetModel<T>(bool isOk, string text)
        where T : IApiModel, new()
    {
        ApiModelInfo<T> apiModelInfo = new ApiModelInfo<T>();
        if (isOk)
        {
            JsonData json = JsonMapper.ToObject(text);
            int errCode = JsonDataConverter.GetInt(json, "err_code", -1);
            if (errCode == 0)
            {
                JsonData data = JsonDataConverter.GetValue(json, "data") as JsonData;
                // Missing or non-object data counts as failure even with err_code 0: Code becomes
                // -1 and ErrMsg holds the whole response text, not err_msg. On success Code is
                // left as constructed.
                if (data != null && data.IsObject)
                {
                    T model = new T();
                    model.JsonMap(data);
                    apiModelInfo.Data = model;
                }
                else
                {
                    apiModelInfo.Code = -1;
                    apiModelInfo.ErrMsg = text;
                }
            }
            else
            {
                apiModelInfo.Code = errCode;
                apiModelInfo.ErrMsg = JsonDataConverter.GetString(json, "err_msg");
            }
        }
        else
        {
            apiModelInfo.Code = -1;
            apiModelInfo.ErrMsg = text;
        }
        return apiModelInfo;
    }

    /// <summary>
    /// 返回的是一个标准的list对象
    /// </summary>
    public ApiModelListInfo<T> GetModelList<T>(bool isOk, string text)
        where T : IApiModel, new()
    {
        ApiModelListInfo<T> apiModelInfo = new ApiModelListInfo<T>();

        if (isOk)
        {
            JsonData json = JsonMapper.ToObject(text);
            int errCode = JsonDataConverter.GetInt(json, "err_code", -1);
            if (errCode == 0)
            {
                JsonData data = JsonDataConverter.GetValue(json, "data") as JsonData;

                IList<T> datas = new List<T>();

                // Unlike GetModel, missing or non-array data is not an error here; Data becomes an
                // empty list. Each array element is mapped into its own new T, keeping array
                // order.
                if (data != null && data.IsArray)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        T model = new T();
                        model.JsonMap(data[i]);
                        datas.Add(model);
                    }
                }
                apiModelInfo.Data = datas;
            }
            else
            {
                apiModelInfo.Code = errCode;
                apiModelInfo.ErrMsg = JsonDataConverter.GetString(json, "err_msg");
            }
        }
        else
        {
            apiModelInfo.Code = -1;
            apiModelInfo.ErrMsg = text;
        }
        return apiModelInfo;
    }

    /// <summary>
    /// 获取单一值
    /// </summary>
    public T GetSingleValue<T>(bool isOk, string text, Action<T, object> convertAction)
        where T : ApiResultInfo, new()
    {
        T infoVal = new T();
        if (isOk)
        {
            JsonData json = JsonMapper.ToObject(text);

            int errCode = JsonDataConverter.GetInt(json, "err_code", -1);
            if (errCode == 0)
            {
                // Code is set to 0 explicitly, and the converter runs only on this path, receiving
                // data exactly as GetValue returned it.
                infoVal.Code = 0;
                object data = JsonDataConverter.GetValue(json, "data");
                convertAction.Invoke(infoVal, data);
            }
            else
            {
                infoVal.Code = errCode;
                infoVal.ErrMsg = JsonDataConverter.GetString(json, "err_msg");
            }
        }
        else
        {
            infoVal.Code = -1;
            infoVal.ErrMsg = text;
        }
        return infoVal;
    }

    /// <summary>
    /// 获取sting值
    /// </summary>
    public ApiStringValueInfo GetStringValue(bool isOk, string text)
    {
        // The lambda's parameter type fixes T as ApiStringValueInfo, so GetSingleValue builds that
        // type and the lambda stores the converted string into Data.
        return GetSingleValue(isOk, text, (ApiStringValueInfo valueInfo, object data) =>
        {
            valueInfo.Data = DataConverter.ToString(data);
        });
    }


    public ApiBoolValueInfo GetBoolValue(bool isOk, string text)
    {
        return GetSingleValue(isOk, text, (ApiBoolValueInfo valueInfo, object data) =>
        {
            // Unlike the DataConverter calls in the sibling getters, this explicit cast needs data
            // to be a JsonData reference or null; false is passed as the default.
            valueInfo.Data = JsonDataConverter.ToBool((JsonData)data, false);
        });
    }

    public ApiIntValueInfo GetIntValue(bool isOk, string text)
    {
        return GetSingleValue(isOk, text, (ApiIntValueInfo valueInfo, object data) =>
        {
            valueInfo.Data = DataConverter.ToInt(data);
        });
    }

    
    public ApiInt64ValueInfo GetInt64Value(bool isOk, string text)
    {
        return GetSingleValue(isOk, text, (ApiInt64ValueInfo valueInfo, object data) =>
        {
            valueInfo.Data = DataConverter.ToInt64(data);
        });
    }

    public ApiFloatValueInfo GetFloatValue(bool isOk, string text)
    {
        return GetSingleValue(isOk, text, (ApiFloatValueInfo valueInfo, object data) =>
        {
            valueInfo.Data = DataConverter.ToFloat(data);
        });
    }
    
    public ApiDoubleValueInfo GetDoubleValue(bool isOk, string text)
    {
        return GetSingleValue(isOk, text, (ApiDoubleValueInfo valueInfo, object data) =>
        {
            valueInfo.Data = DataConverter.ToDouble(data);
        });
    }


}
