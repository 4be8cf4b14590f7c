// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework;

public static class Guard
{
    public static ArgumentGuard<T> Argument<T>(T value, string name) => new(value, name);
}

public readonly struct ArgumentGuard<T>
{
    private readonly T m_value;
    private readonly string m_name;

    public ArgumentGuard(T value, string name)
    {
        m_value = value;
        m_name = name;
    }

    public void Require(Func<T, bool> predicate)
    {
        if (!predicate(m_value))
        {
            throw new ArgumentException($"Argument '{m_name}' does not meet its requirement.", m_name);
        }
    }
}
