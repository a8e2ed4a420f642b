/*
 * Stores the weapon skill bonuses in the current character's prefs and reads them back under the
 * same keys; on load, a key that was never saved keeps the field's present value.
 */
using UnityEngine;

/// Skill bonuses added to the weapons' force and damage.
public class SkillsModifier : MonoBehaviour
{
	public float bowForce;
	public float bowDamage;
	public float gunPower;
	public float swordDamage;
	public float magicDamage;

	/// <summary>
	/// These keys must match the ones in LoadModifiers exactly, or a saved bonus is never read
	/// back.
	/// </summary>
	public void SaveModifiers()
	{
		CharPrefs prefs = CharPrefs.Current();
		prefs.SetFloat("Bow Force", bowForce);
		prefs.SetFloat("Bow Damage", bowDamage);
		prefs.SetFloat("Gun Power", gunPower);
		prefs.SetFloat("Sword Damage", swordDamage);
		prefs.SetFloat("Magic Damage", magicDamage);
	}

	public void LoadModifiers()
	{
		CharPrefs prefs = CharPrefs.Current();
		bowForce = prefs.GetFloat("Bow Force", bowForce);
		bowDamage = prefs.GetFloat("Bow Damage", bowDamage);
		gunPower = prefs.GetFloat("Gun Power", gunPower);
		swordDamage = prefs.GetFloat("Sword Damage", swordDamage);
		magicDamage = prefs.GetFloat("Magic Damage", magicDamage);
	}
}
