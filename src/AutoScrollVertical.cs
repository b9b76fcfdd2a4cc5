using UnityEngine;
using UnityEngine.UI;
using EventSystem = UnityEngine.EventSystems.EventSystem;

/// <summary>
/// Each frame eases this ScrollRect so the selected child of its content stays in view. Needs a
/// ScrollRect on the same GameObject.
/// </summary>
public class AutoScrollVertical : MonoBehaviour {

	private ScrollRect sr;
	private RectTransform contentRect;

	public void Awake()
	{
		sr = gameObject.GetComponent<ScrollRect>();
		if (sr)
			contentRect = sr.content;
	}

	private void Update()
	{
		OnUpdateSelected();
	}

	/// <summary>
	/// Only direct children of the content are tracked. Selecting anything else, including nested
	/// children, leaves the scroll alone.
	/// </summary>
	public void OnUpdateSelected() {

		// 获取当前选中的对象
		GameObject objSelected = EventSystem.current.currentSelectedGameObject;

		// 如果对象为空，或不是该列表组件下的对象
		if (objSelected == null || objSelected.transform.parent != contentRect.transform) {
			return;
		}



		// 内容高度
		float contentHeight = sr.content.rect.height;
		// 视口高度
		float viewportHeight = sr.viewport.rect.height;

		// 获取当前选中对象的相对y轴坐标
		float localPosY = objSelected.transform.localPosition.y;
		// 获取当前选中对象的最大y轴坐标
		float maxPos = localPosY + objSelected.GetComponent<RectTransform>().rect.height / 2;
		// 获取当前选中对象的最小y轴坐标
		float minPos = localPosY - objSelected.GetComponent<RectTransform>().rect.height / 2;

		// 当前显示区域内，最小y轴的绝对坐标
		float viewMinPos = (contentHeight - viewportHeight) * sr.normalizedPosition.y - contentHeight * 0.5f;
		// 当前显示区域内，最大y轴的绝对坐标
		float viewMaxPos = viewMinPos + viewportHeight;

		// A：如果，当前选中对象的大于显示的最大y轴坐标
		// B：如果，当前选中对象的小于显示的最小y轴坐标
		// C：如果，则，不需要移动滑动条

		// 计算滑动条应该移动到的y轴坐标
		float scrollY;

		// 情况A
		if (maxPos > viewMaxPos) {
			scrollY = maxPos - viewportHeight + objSelected.GetComponent<RectTransform>().rect.height;
		}
		// 情况B
		else if (minPos < viewMinPos) {
			scrollY = minPos - objSelected.GetComponent<RectTransform>().rect.height;
		}
		// 情况C
		else {
			return;
		}

		// 计算偏移比率
		float rate = (scrollY + contentHeight * 0.5f)/(contentHeight - viewportHeight);

		// With content 1000 and viewport 400, scrollY -200 gives (-200 + 500) / 600 = 0.5.
		// Clamp01 keeps the target inside the scroll range.
		Vector2 newPos = new Vector2(0, Mathf.Clamp01(rate));
		// Each call moves a fixed share of the remaining gap: 0.2 when the fixed step is 0.02 s.
		// The list therefore eases toward the target over several frames.
		sr.normalizedPosition = Vector2.Lerp(sr.normalizedPosition, newPos, 10 * Time.fixedDeltaTime);
	}

}
