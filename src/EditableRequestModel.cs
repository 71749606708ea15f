/*
 * Generic wrapper holding a request's data payload in one settable property.
 */
namespace Evrerel;

public class EditableRequestModel<TData>
{
    public TData Data { get; set; }
}
