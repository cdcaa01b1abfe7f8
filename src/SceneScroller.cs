using UnityEngine;
using MVC.Main;

/// <summary>
/// Класс, реализующий доступ к элементам сцены из любого класса проекта
/// </summary>
public class SceneScroller : MonoBehaviour
{
	/// <summary>
	/// Объект сцены, который был найден первым при обращении через SceneGame к элементам
	/// </summary>
	private static SceneGame _instance;

	/// <summary>
	/// Поле доступа к контроллеру сцены
	/// </summary>
	private static MainController Controller;

	/// <summary>
	/// Поле доступа к модели сцены
	/// </summary>
	private static MainModel Model;

	/// <summary>
	/// Поле доступа к отображению сцены
	/// </summary>
	private static MainView View;

	/// <summary>
	/// Свойство доступа к _instance
	/// </summary>
	public static SceneGame instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SceneGame>();
			}

			return _instance;
		}
	}

	/// <summary>
	/// Свойство доступа к Controller
	/// </summary>
	public static MainController controller
	{
		get
		{
			if (Controller == null)
			{
				Controller = FindObjectOfType<MainController>();
			}

			return Controller;
		}
	}

	/// <summary>
	/// Свойство доступа к Model
	/// </summary>
	public static MainModel model
	{
		get
		{
			if (Model == null)
			{
				Model = FindObjectOfType<MainModel>();
			}

			return Model;
		}
	}

	/// <summary>
	/// Свойство доступа к View
	/// </summary>
	public static MainView view
	{
		get
		{
			if (View == null)
			{
				View = FindObjectOfType<MainView>();
			}

			return View;
		}
	}
}
