/// <summary>
/// An empty marker interface; implementing it adds no members to provide.
/// </summary>
public interface GControl {
}
