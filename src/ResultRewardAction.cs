/*
 * Prompt that moves itself under the FrontWindowPlace object and marks Result as showing a reward
 * offer. Yes requests a bonus reward movie; No runs Result's ending action and destroys the
 * prompt.
 */
using UnityEngine;

public class ResultRewardAction : MonoBehaviour
{
	private Result result;

	public ResultRewardAction()
	{
	}

	private void Start()
	{
		base.transform.SetParent(GameObject.FindGameObjectWithTag("FrontWindowPlace").transform, false);
		result = GameObject.FindGameObjectWithTag("Result").GetComponent<Result>();
		result.passRewardDisplayFlg = true;
	}

	public void OnYesAction()
	{
		// Without an Adfurikun-tagged object, Yes does nothing and the prompt stays open.
		if (GameObject.FindGameObjectWithTag("Adfurikun") != null)
		{
			GameObject.FindGameObjectWithTag("Adfurikun").GetComponent<RewardMovieManager>().PlayMovieReward(RewardMovieManager.MOVIE_REWARD_TYPE.BONUS);
		}
	}

	public void OnNoAction()
	{
		result.ButtonEndingAction1();
		result.endFlg = false;
		DestroyAction();
	}

	private void DestroyAction()
	{
		Object.Destroy(gameObject);
	}
}
