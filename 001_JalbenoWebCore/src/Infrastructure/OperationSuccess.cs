namespace Jalbeno.WebCore.Infrastructure;

/// <summary>
/// JSON answer of an action called by script when the operation succeeded.
/// </summary>
public class OperationSuccess<T>
{
    public OperationSuccess(T returnValue)
    {
        ReturnValue = returnValue;
    }

    public bool Success => true;

    public T ReturnValue { get; }
}

/// <summary>
/// JSON answer of an action called by script when the operation failed, with what went wrong.
/// </summary>
public class OperationFail<T, TError>
{
    public OperationFail(T returnValue, TError error)
    {
        ReturnValue = returnValue;
        Error = error;
    }

    public bool Success => false;

    public T ReturnValue { get; }

    public TError Error { get; }
}
