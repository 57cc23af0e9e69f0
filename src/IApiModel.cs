/*
 * Models implementing JsonMap populate themselves from a LitJson JsonData value.
 */
using LitJson;

public interface IApiModel
{
    void JsonMap(JsonData jsonData);
}
