using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class Recipe
{
    public int id;
    public RarityEnums rarity;
}

/// <summary>
/// The recipes that bosses give.
/// </summary>
public class RecipeDatabase : Singleton<RecipeDatabase>
{
    [SerializeField] private List<Recipe> m_recipes;

    /// <summary>
    /// The recipes of that rarity that the player does not own yet.
    /// </summary>
    public List<Recipe> GetAvailableRarityRecipes(RarityEnums rarity)
    {
        List<int> owned = GameManager.Instance.playerProfile.playerData.recipesOwned;
        return m_recipes.Where(recipe => recipe.rarity == rarity && !owned.Contains(recipe.id)).ToList();
    }
}
