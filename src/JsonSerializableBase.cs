/// <summary>
/// A save record; _SetUUID gives it its key in __uuid.
/// </summary>
public abstract class JsonSerializableBase
{
    public string __uuid ="";
    public abstract void _SetUUID();
}
