/*
 * Lets the player equip skills in the shop by dragging icons into seven slots, stored as skill
 * numbers in shopScript.mikeStat indices 5 to 11, where 0 marks an empty slot. Start lays out the
 * icons from that array. DragStart frees the dragged skill's slot and raises its icon, Dragging
 * moves it to the pointer, and Drop snaps it to the nearest free slot or sends it back. Skill text
 * comes from the ShopStats component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopSkills : MonoBehaviour
{
    private Shop shopScript;
    private ShopStats statter;
    public RectTransform[] skillImages;
    public Transform activeSkills;
    public RectTransform[] allDrags;
    public Text specsText;
    GameObject specsTextObject;
    public AudioClip skillDrop;

    void Start ()
    {
        shopScript = GetComponent<Shop>();
        statter = GetComponent<ShopStats>();
        specsTextObject = specsText.gameObject;

        // Slot m-5 holds skill mikeStat[m], and skill v's icon is allDrags[v-1], so mikeStat[7] =
        // 3 moves allDrags[2] onto skillImages[2].
        for (int m = 5; m < 12; m++)
        {
            if (shopScript.mikeStat[m] != 0)
            {
                //Her skill için allDrag objelerine sırayla bakılır.
                allDrags[shopScript.mikeStat[m] - 1].anchoredPosition =  skillImages[m - 5].anchoredPosition;
                allDrags[shopScript.mikeStat[m] - 1].SetParent(activeSkills);
            }
        }
    }

    public void DragStart (RectTransform imageShower)
    {
        int skillNumber = imageShower.GetComponent<DragObject>().skillNumber;

        specsTextObject.SetActive(true);
        SetSpecsText(skillNumber);
        // The slot is cleared here, so a skill that is dragged out and dropped outside the slot
        // area stays unequipped.
        CheckSkillEmpty(skillNumber);

        imageShower.SetParent(activeSkills);
        // As the last child of activeSkills, the icon draws above the other icons while it is
        // dragged.
        imageShower.SetAsLastSibling();
    }
    public void Dragging (Transform imageShower)
    {
        imageShower.position = Input.mousePosition;
    }
    public void Drop (RectTransform imageShower)
    {
        specsTextObject.SetActive(false);
        shopScript.sounder.PlayOneShot(skillDrop);

        // The drop area is anchored y below -150 with x strictly between -360 and 360. A drop
        // anywhere else, or with no free slot, sends the icon back to its DragObject start parent
        // and position.
        if (imageShower.anchoredPosition.y < -150)
        {
            if (imageShower.anchoredPosition.x > -360)
            {
                if (imageShower.anchoredPosition.x < 360)
                {
                    RectTransform findClosestImage = FindClosest(imageShower);
                    if (findClosestImage != null)
                    {
                        imageShower.anchoredPosition = findClosestImage.anchoredPosition;
                        return;
                    }
                }
            }
        }
        DragObject dragObject = imageShower.GetComponent<DragObject>();
        
        imageShower.SetParent(dragObject.firstParent);
        imageShower.anchoredPosition = dragObject.firstPosition;
        
    }
    RectTransform FindClosest (RectTransform imageShower)
    {
        // 10 marks that no free slot was found, and 1000 is the greatest distance a slot can be
        // from the icon and still be picked.
        int findClosestResult = 10;
        float closestDistance = 1000;

        for (int m = 0; m < 7; m++)
        {
            // Only empty slots are compared. With slots 0 and 3 free at distances 200 and 80, the
            // result is 3, and mikeStat[8] gets the skill number.
            if (shopScript.mikeStat[m + 5] == 0)
            {
                //imageShower ile tüm imageShawerları kıyasla.
                float distance = Vector2.Distance(imageShower.anchoredPosition, skillImages[m].anchoredPosition);
                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    findClosestResult = m;
                }
            }
        }
        if (findClosestResult == 10)
            return null;

        //printi al ve boş gözün arraydeki değerini değiştir
        int skillNumber = imageShower.GetComponent<DragObject>().skillNumber;
        // This clears any slot that still holds this skill, so it is stored at most once before
        // the new slot is set.
        CheckSkillEmpty(skillNumber);
        shopScript.mikeStat[findClosestResult + 5] = skillNumber;
        return skillImages[findClosestResult];
    }
    void CheckSkillEmpty (int number)
    {
        // Only the first slot in 5 to 11 that matches is cleared. Nothing happens if no slot holds
        // the number.
        for (int z = 5; z < 12; z++)
        {
            if (shopScript.mikeStat[z] == number)
            {
                shopScript.mikeStat[z] = 0;
                return;
            }
        }
    }

    void SetSpecsText (int i)
    {
        SpecsText( statter.GetSkillTitle(i), statter.GetSkillDesc(i), statter.GetSkillCooldown(i) );
    }
    void SpecsText (string name, string damage, string cooldown)
    {
        // Unity rich-text colour tags give the title and cooldown one colour and the description
        // another.
        specsText.text = "<color=#93FE3A>" + name + "</color>   <color=#FE2143>" + damage + "</color>   <color=#93FE3A>" + cooldown + "</color>";
    }

}
