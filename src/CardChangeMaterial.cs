/*
 * Restyles a card mesh by copying a grade material's and a rarity material's properties into
 * material slots 1 and 2. It then reassigns each slot's shader by looking it up again by name; a
 * slot keeps its current shader if none is found. Reading MeshRenderer.materials yields this
 * renderer's own instances, so other cards are unaffected.
 */
using UnityEngine;

public class CardChangeMaterial : MonoBehaviour
{
    enum Card_Material_Type : int
    {
        BACK = 0,
        GRADE = 1,
        RARITY = 2,
    }

    public Material[] m_Grades;
    
    public Material[] m_RareType;

    /// <summary>
    /// Grade is 1-based, so grade 1 uses m_Grades[0], while rareType indexes m_RareType directly
    /// from 0.
    /// </summary>
    public void SetRareType(MeshRenderer meshRender, byte currGarde, byte rareType)
    {
        //등급에 따른 이팩트

        meshRender.materials[(int)Card_Material_Type.GRADE].CopyPropertiesFromMaterial(m_Grades[(int)(currGarde-1)]);
        meshRender.materials[(int)Card_Material_Type.RARITY].CopyPropertiesFromMaterial(m_RareType[rareType]);

        string shader_name = meshRender.materials[(int)Card_Material_Type.GRADE].shader.name;
        Shader shader_find = Shader.Find(shader_name);
        if (shader_find != null)
            meshRender.materials[(int)Card_Material_Type.GRADE].shader = shader_find;

        shader_name = meshRender.materials[(int)Card_Material_Type.RARITY].shader.name;
        shader_find = Shader.Find(shader_name);
        if (shader_find != null)
            meshRender.materials[(int)Card_Material_Type.RARITY].shader = shader_find;
    }

}
