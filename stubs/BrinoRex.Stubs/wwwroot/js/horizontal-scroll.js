/* Stand-in for the library's horizontal scroll script: scrolls a row sideways with the browser's
   smooth scrolling. */
export function scrollRow(element, left) {
    element.scrollBy({ left, behavior: "smooth" });
}
