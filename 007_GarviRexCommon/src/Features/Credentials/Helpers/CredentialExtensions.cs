/*
 * Extension methods that read and change a list of CredentialDataElementDto by element name. The
 * lookups (HasDataElement, HasDataElementWithValue, GetElement, GetElementValue) compare names
 * after ToUpper, so they ignore case. AddOrUpdateElement compares names exactly. For example, with
 * "Status" in the list, GetElementValue(data, "status") finds it, but adding an element named
 * "status" appends a second entry. Every lookup returns the first match it finds.
 */
using GarviRex.Common.Features.Credentials.Domain;

namespace GarviRex.Common.Features.Credentials.Helpers;

public static class CredentialExtensions
{
    public static bool IsValidData(this List<CredentialDataElementDto> data)
    {
        // A null list and an empty list both give false, and no element content is checked.
        return data != null && data.Any();
    }

    public static bool HasDataElement(
        this List<CredentialDataElementDto> data, string name)
    {
        // The list, the name and every element Name must be non-null, because ToUpper is called on
        // each of them.
        var element = data.FirstOrDefault(x => x.Name.ToUpper() == name.ToUpper());

        return element == null ? false : true;
    }

    public static bool HasDataElementWithValue(
         this List<CredentialDataElementDto> data, string name)
    {

        var element = data.FirstOrDefault(x => x.Name.ToUpper() == name.ToUpper());

        if (element == null)
        {
            return false;
        }

        // An element whose value is null or empty counts as absent, so a present but blank element
        // gives false here.
        if (string.IsNullOrEmpty(element.Value))
        {
            return false;
        }

        return true;
    }

    public static CredentialDataElementDto GetElement(
       this List<CredentialDataElementDto> data, string name)
    {
        var element = data.FirstOrDefault(x => x.Name.ToUpper() == name.ToUpper());

        return element;
    }

    public static string GetElementValue(
        this List<CredentialDataElementDto> data, string name)
    {
        var element = GetElement(data, name);

        // Gives null both when no element has the name and when the element's value is null.
        return element?.Value;
    }

    public static void AddOrUpdateElement(
        this List<CredentialDataElementDto> elements,
        CredentialDataElementDto element)
    {
        // The match is case-sensitive, unlike the lookups above.
        var existingElement = elements.FirstOrDefault(x => x.Name == element.Name);

        if (existingElement == null)
        {
            elements.Add(element);
        }
        else
        {
            // The existing element is replaced in place, so the list keeps its order and its
            // length.
            elements[elements.IndexOf(existingElement)] = element;
        }
    }


    public static void AddOrUpdateElements(
       this List<CredentialDataElementDto> oldElements,
       List<CredentialDataElementDto> newElements)
    {
        // These run in order, so if newElements holds the same name twice, the later element
        // replaces the earlier one.
        foreach (var newElement in newElements)
        {
            oldElements.AddOrUpdateElement(newElement);
        }
    }
}
