// интерфейс предметов, применимых к ингредиенту
public interface IUsable
{
    /// <summary>
    /// CanUse guards Use. Use returns the ingredient to continue with.
    /// </summary>
    bool CanUse(Ingridient ingridient);
    Ingridient Use(Ingridient ingridient);
}
